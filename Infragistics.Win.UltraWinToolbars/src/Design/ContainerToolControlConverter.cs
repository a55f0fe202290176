using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Type converter used while showing the control property for the control container tool.
	/// </summary>
	public class ContainerToolControlConverter : ReferenceConverter
	{
		/// <summary>
		/// Initializes a new <b>ContainerToolControlConverter</b> instance
		/// </summary>
		/// <param name="type">The type of object.</param>
		public ContainerToolControlConverter( Type type )
			: base( type )
		{
		}

		/// <summary>
		/// Returns a boolean indicating whether the specified object meets the criteria to
		/// be included in the ReferenceConverter's drop down list.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <param name="value">Object whose reference is to be retrieved.</param>
		/// <returns>True if the value passes the filtering criteria, false otherwise.</returns>
		protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
		{
			// Null is allowed so the control can be cleared.
			if ( value == null )
				return true;
			
			// It has to be a Control.
			//
			if ( ! ( value is Control ) )
				return false;

			// We shouldn't allow UltraDockingArea to be used as the container tool's
			// control.
			//
			if ( value is Infragistics.Win.UltraWinDock.IDockingArea )
				return false;

			// Make sure the control is within the context of the toolbars manager of the 
			// control container tool.
			//
			if ( null == context )
				return false;

			ToolBase tool = context.Instance as ToolBase;

			if ( null == tool && context.Instance is CustomizeToolSurrogate )
				tool = ( (CustomizeToolSurrogate)context.Instance ).Tool;

			if ( null == tool )
				return false;

			UltraToolbarsManager utm = tool.ToolbarsManager;
			// The manager's own dock container, form and containing control are refused because
			// hosting them inside a toolbar would put a control inside itself.
			if ( null == utm || utm.DockWithinContainer == value )
				return false;

			Form form = utm.FindForm();
			if ( form == value )
				return false;

			ContainerControl container = utm.FindContainer();
			if ( container == value )
				return false;

			// A control already used by another control container tool is not allowed.
			//
			ToolBase ccTool = utm.GetControlContainerTool( value as Control );
			// Shared props are compared by reference so instances of the same tool can keep their
			// control while a second tool cannot take it.
			if ( null != ccTool && !object.ReferenceEquals( ccTool.SharedProps, tool.SharedProps ) )
				return false;

			return true;
		}
	}
}
