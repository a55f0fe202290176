using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinTabControl.Design
{
    /// <summary>
    /// Designer for UltraTabControlBase.
    /// </summary>
    [ComVisible(false)]
    public class UltraTabControlBaseDesigner : UltraParentControlDesigner
    {
		#region Private Members

		private bool customVerbsAdded = false;

		#endregion Private Members

		#region CanParent

		/// <summary>
		/// Overridden; Returns true if the specified control can be a child of this control's associated component.
		/// </summary>
		/// <param name="control">Control that is trying to be a child of the UltraTabControlBase.</param>
		/// <returns>True if the specified control can have this tab control as a parent.</returns>
		public override bool CanParent( Control control )
		{
			// Only tab page controls can be children. Other controls belong on a page.
			return ( control is UltraTabPageControl );
		}

		#endregion

		#region CanParent(ControlDesigner)

		/// <summary>
		/// Overridden; Returns true if the specified controlDesigner can be a child of this control designer's associated component.
		/// </summary>
		/// <param name="controlDesigner">The control designer to check for compatibility with this control</param>
		/// <returns>True if the control being designed by controlDesigner can have this tab control as a parent, otherwise false.</returns>
		public override bool CanParent( System.Windows.Forms.Design.ControlDesigner controlDesigner )
		{
			return controlDesigner is UltraTabPageControlDesigner;
		}

		#endregion // CanParent	
	
		#region OnControlDoubleClick

		// Check to see if the mouse position relative to the tab control corresponds
		// to a tab item. If it doesn't then do nothing.
		//
		/// <summary>
		/// Called when the associated control is double clicked.
		/// </summary>
		protected override void OnControlDoubleClick( object sender, System.EventArgs e )
		{
			UltraTabControlBase tab = this.Component as UltraTabControlBase;

			// Bound tab controls have no designer default action on double click.
			if ( null == tab || tab.IsBound )
				return;

			Point pt = tab.PointToClient( Control.MousePosition );

			// Check to see if it's on the tab UI.
			//
			UIElement elem = tab.UIElement.ElementFromPoint( pt );
			if ( null == elem )
				return;

			// The default action runs only when the click lands on a tab header, not on the page
			// area or empty strip.
			ITabItem hitTestedTabItem = elem.GetContext( typeof( ITabItem ), true ) as ITabItem;
			
			if ( null != hitTestedTabItem )
				this.DoDefaultAction( );
		}

		#endregion

		#region EnableDragRect

		/// <summary>
		/// Indicates whether the dragging rectangle should be displayed when a component is dragged onto the designer. Note that this property is overridden to always return false for the TabControlDesigner.
		/// </summary>
		protected override bool EnableDragRect
		{
			get
			{
				// We don't need the drag rect.
				//
				return false;
			}
		}

		#endregion

		#region OnDragOver

		/// <summary>
		/// Called when [drag over].
		/// </summary>
		/// <param name="de">The de.</param>
		protected override void OnDragOver(System.Windows.Forms.DragEventArgs de)
		{
			// Don't let the drop succeed.
			//
			de.Effect = DragDropEffects.None;
		}

		#endregion

		#region OnPaintAdornments

		/// <summary>
		/// Called when [paint adornments].
		/// </summary>
		/// <param name="pe">The pe.</param>
		protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
		{
		}

		#endregion

		#region OnSetComponentDefaults

		/// <summary>
		/// Sets the associated component to its default values.
		/// </summary>
		public override void OnSetComponentDefaults( ) 
		{
            UltraTabControlBase tabControl = this.Control as UltraTabControlBase;
            if ( null == tabControl )
                return;

			// Base defaults are applied before OnFirstCreated so that any tabs created there see
			// the final component defaults.
			base.OnSetComponentDefaults( );

			tabControl.OnFirstCreated( );
		}

		#endregion

		/// <summary>
		/// The verbs for this control.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs = base.Verbs;

				UltraTabControlBase tabControl = this.Control as UltraTabControlBase;

				if ( null != tabControl )
				{
					// Verbs are added to the collection only once per designer. Enabled state is
					// refreshed on every call, since Verbs is read each time the menu is shown.
					if (  ! this.customVerbsAdded && null != verbs )
					{
						tabControl.DesignTimeVerbs.AddVerbs( verbs );

						this.customVerbsAdded = true;
					}

					tabControl.DesignTimeVerbs.SetVerbsEnabledStatus( );
				}

				return verbs;
			}
		}
    }
}
