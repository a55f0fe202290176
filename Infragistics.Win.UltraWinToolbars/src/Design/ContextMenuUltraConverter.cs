using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using System.Collections;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Provides string values for the ContextMenu property of Forms and UserControls.
	/// </summary>
	public class ContextMenuUltraConverter : TypeConverter
	{
		/// <summary>
		/// Returns whether this converter supports a standard set of values.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <returns>Always true.</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{
			//Specify that values are supported.
			return true;
		}
 
		/// <summary>
		/// Returns whether the standard values are an exclusive list.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <returns>Always true.</returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
		{
			//Specify that the list is definitive.
			return true;
		}


		/// <summary>
		/// Returns the keys of the popup tools that can be used as context menus.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <returns>The collection of standard values.</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
		{
			// First value will be null, indicating that no context menu is set.

			//We'll populate this ArrayList.
			ArrayList items = new ArrayList();

			//Add the null value.
			items.Add(null);

			// The leading null entry is shown as the none literal, letting the user clear the
			// context menu.
			if ( context == null )
				return new StandardValuesCollection( items );

			// get a hold of the Control that is used in this context
			Control ctl = context.Instance as Control;

			// The context menu can be assigned to any control, for example a UserControl
			// hosted on a Form, so keep traversing the control heirarchy looking for a
			// ToolbarsManager.
			//
			UltraToolbarsManager utm = null;
			// If the property comes from the toolbars manager as an extender provider, that
			// manager is used directly.
			foreach ( Attribute attr in context.PropertyDescriptor.Attributes )
			{
				ExtenderProvidedPropertyAttribute attrEp = attr as ExtenderProvidedPropertyAttribute;

				if ( null != attrEp && attrEp.Provider is UltraToolbarsManager )
				{
					utm = attrEp.Provider as UltraToolbarsManager;
					break;
				}
			}

			if ( null == utm )
			{
				if ( null == ctl )
					return new StandardValuesCollection( items );

				// It has to be a forms designer since our ContextMenuUltra doesn't work
				// otherwise. We have to have a UltraToolbarsManager inside the form or the user
				// controll.
				//
				Control tmpCtl = null;
				// Otherwise each ancestor is searched in turn, since the control may be nested in
				// a user control inside the form that holds the manager.
				while ( null == utm && null != ctl.Parent )
				{
					ctl = ctl.Parent;
					tmpCtl = ctl;

					utm = UltraToolbarsManager.FromContainer( tmpCtl );
				}
			}

			if ( null == utm )
				return new StandardValuesCollection( items );


			// Only popup tools can act as context menus, so only their keys are offered.
			for ( int i = 0; i < utm.Tools.Count; i++ )
			{
				if ( utm.Tools[i] is PopupToolBase )
					items.Add( utm.Tools[i].Key );
			}

            // The list is sorted only when keys were added; the null entry sorts to the front
            // since ArrayList's default comparer orders null first.
            if (items.Count > 1)
                items.Sort();

			return new StandardValuesCollection( items );
		}

		/// <summary>
		/// Converts the value to the specified type, showing a null value as the none literal.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <param name="culture">The culture to use.</param>
		/// <param name="value">The value to convert.</param>
		/// <param name="destinationType">The type to convert to.</param>
		/// <returns>The converted value.</returns>
		public override Object ConvertTo(ITypeDescriptorContext context
			, System.Globalization.CultureInfo culture
			, Object value
			, System.Type destinationType)
		{
			if (destinationType == typeof(System.String) && value == null)
				return UltraToolbarsManager.NoneLiteral;
			return base.ConvertTo(context, culture, value, destinationType); 
		}
	}
}
