#region Using directives

using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

#endregion Using directives
namespace Infragistics.Win.UltraWinExplorerBar
{
	#region ExpansionButtonUIElement
	/// <summary>
	/// The expansion button UI element
	/// </summary>
	public class ExpansionButtonUIElement : ImageUIElementBase
	{
		private System.Windows.Forms.MouseButtons lastMouseDownButton = System.Windows.Forms.MouseButtons.None;
		
		internal ExpansionButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The explorer bar 
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get 
			{ 
				// Returns null while the element is not within a group or the group is detached
				// from a bar.
				if ( this.Group == null || this.Group.ExplorerBar == null )
					return null;

				return this.Control as UltraExplorerBar;
			}
		}

		internal UltraExplorerBarGroup Group
		{
			// Searches upward through parent elements for the group context.
			get{ return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true ); }
		}

		private bool IsMouseOver
		{
			get
			{
				Point pt = System.Windows.Forms.Control.MousePosition;
				
				Control control = this.Control;
				
				// Checks the live mouse position against the current rect, so a hot state is
				// computed at draw time rather than cached.
				if ( control != null )
					return this.Rect.Contains ( control.PointToClient( pt ) );

				return false;
			}
		}

		/// <summary>
		/// The border style for this element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The raised border only shows when the group is enabled, so a disabled group's
				// button never looks hot.
				if ( this.IsMouseOver && this.Group.EnabledResolved )
					return UIElementBorderStyle.RaisedSoft;
				else
					return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// overriden..
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( this.ExplorerBar == null )
				return false;

			// Themed drawing is only for the explorer bar view style; returning false falls back
			// to the plain image drawing.
			if ( !this.ExplorerBar.IsViewStyleExplorerBar )
				return false;

			ThemedExplorer.ExplorerButtonType type;

			if ( this.Group.Expanded )
				type = ThemedExplorer.ExplorerButtonType.Open;
			else
				type = ThemedExplorer.ExplorerButtonType.Close;
		
			ThemedExplorer.ExplorerButtonState state;

			if ( this.IsMouseOver && this.Group.EnabledResolved )
				state = ThemedExplorer.ExplorerButtonState.Hot;
			else
				state = ThemedExplorer.ExplorerButtonState.Normal;

			return XPThemes.Explorer.DrawButton( type, state, ref drawParams, this.Rect, this.ClipRect );
			
		}

		/// <summary>
		/// overriden to always be enabled.
		/// </summary>
		public override bool Enabled
		{
			// Always enabled so the element keeps getting mouse messages; the group's enabled
			// state is checked on each use.
			get{ return true; }
			set{ base.Enabled = value; }
		}

		/// <summary>
		/// The Image attributes to use whe nwe draw the image
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
		{
			System.Drawing.Imaging.ImageAttributes attrs = new System.Drawing.Imaging.ImageAttributes( );

			attrs.ClearColorKey();

			System.Drawing.Imaging.ColorMap startGrayCM = new System.Drawing.Imaging.ColorMap();
			// Light gray pixels in the button image become transparent and black pixels take the
			// foreground color, so one image follows any appearance.
			startGrayCM.OldColor = System.Drawing.Color.FromArgb( 192, 192, 192 );
			startGrayCM.NewColor = System.Drawing.Color.Transparent;

			System.Drawing.Imaging.ColorMap startBlackCM = new System.Drawing.Imaging.ColorMap();
			startBlackCM.OldColor = System.Drawing.Color.FromArgb( 0, 0, 0 );

			if ( this.Group.EnabledResolved )
				startBlackCM.NewColor = drawParams.AppearanceData.ForeColor;
			else
				startBlackCM.NewColor = drawParams.AppearanceData.GetForeColor( false );

			System.Drawing.Imaging.ColorMap[] cmap = new System.Drawing.Imaging.ColorMap[] { startGrayCM, startBlackCM};

			attrs.SetRemapTable( cmap );

			return attrs;
		}

		/// <summary>
		/// Gets/sets the image associated with the element
		/// </summary>
		public override Image Image
		{
			get 
			{
				// The expanded state shows the rotated image; setting the image is not supported
				// because it comes from the bar.
				if ( this.Group.Expanded )
					return this.ExplorerBar.ExpansionButtonImageRotated;
				else
					return this.ExplorerBar.ExpansionButtonImage;
			}
			set { throw new NotSupportedException( SR.GetString( "LE_V2_Exception_1" ) ); }
		}

		/// <summary>
		/// Initializes the appearance for the element
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Group == null || this.ExplorerBar == null )
				return;

			appearance.ImageHAlign = HAlign.Center;
			// Alignment is set first and removed from the flags so the header resolution below
			// cannot override it.
			requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
				
			appearance.ImageVAlign = VAlign.Middle;
			requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;

			this.Group.ResolveHeaderAppearance ( ref appearance, ref requestedProps, false );
		}

		/// <summary>
		/// Don't do anything
		/// </summary>
		protected override void OnClick()
		{
		}

		/// <summary>
		/// Don't do anything
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
		}

		/// <summary>
		/// called when the mouse is clicked..
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				this.lastMouseDownButton = e.Button;

				// Left presses are consumed here and acted on at mouse up, so a click only toggles
				// on press and release.
				return true;	// prevent further mouse processing
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Called when the mouse button is released
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			if ( System.Windows.Forms.MouseButtons.Left == this.lastMouseDownButton )
			{
				// Cleared before toggling so one press can never toggle twice.
				this.lastMouseDownButton = System.Windows.Forms.MouseButtons.None;

				if ( this.ExplorerBar.IsExplorerBarStyle )
				{
					// In design mode even a disabled group can be toggled.
					if ( this.ExplorerBar.IsDesignMode || this.Group.EnabledResolved )
						this.Group.Expanded = !this.Group.Expanded;
				}

				return true;	// prevent further mouse processing
			}

			return base.OnMouseUp( e );
		}

		/// <summary>
		/// Called when the mouse moved into the element
		/// </summary>
		protected override void OnMouseEnter()
		{
			// Redraw on enter and leave so the hot border and themed state follow the mouse.
			this.DirtyChildElements( );
		}

		/// <summary>
		/// Called when the mouse moves away from the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.DirtyChildElements( );
		}
	}

	#endregion //ExpansionButtonUIElement
}
