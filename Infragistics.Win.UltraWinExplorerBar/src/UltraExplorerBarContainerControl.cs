using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Represents a container control for a ExplorerBar's Group.
	/// </summary>
	[ToolboxItem( false )]
	[Designer(typeof(UltraExplorerBarContainerControlDesigner))]
	[System.ComponentModel.Design.Serialization.DesignerSerializer(typeof(Infragistics.Shared.Serialization.UltraCodeDomSerializer), typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	public class UltraExplorerBarContainerControl : IGPanel, ICodeDomSerializableEX, IDockableControl
	{
		#region Private Vars

		/// <summary>
		/// Set only through Initialize. The paint paths check for null before use, because the
		/// container can exist without an owning bar.
		/// </summary>
		private UltraExplorerBar explorerBar = null;
		private UltraExplorerBarGroup group = null;
		/// <summary>
		/// Remember the group's key and index from before it was detached, so that LastGroupKey and
		/// LastGroupIndex still answer once group is null.
		/// </summary>
		private string lastGroupKey = string.Empty;
		private int lastGroupIndex = -1;

		private System.Drawing.Rectangle lastDisplayRectPainted;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraExplorerBarContainerControl"/> class.
		/// </summary>
        public UltraExplorerBarContainerControl()
			: base()
        {
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
        }

		#endregion Constructor

		#region DrawBackColorHelper

		/// <summary>
		/// Draws with the graphics shifted by the offsets, then always undoes both the transform
		/// and the rendering origin, so the caller's Graphics comes back unchanged.
		/// </summary>
		private void DrawBackColorHelper(System.Drawing.Graphics g, 
			ref AppearanceData appdata,
			System.Windows.Forms.Control control, 
			System.Drawing.Rectangle rect, 
			System.Drawing.Rectangle clip,
			int leftOffset, int topOffset)
		{
			Point origin = g.RenderingOrigin;
			if ( leftOffset != 0 || topOffset != 0 )
			{
				g.TranslateTransform( -leftOffset, -topOffset );
				g.RenderingOrigin = new Point( -leftOffset, -topOffset );
				// The clip is kept in the same shifted coordinates as the transform; otherwise the
				// drawn area would be off by the offset.
				clip.Offset( leftOffset, topOffset );
			}

			// Reads this.group, so this helper must only be called while a group is attached.
			DrawUtility.DrawBackColor (control,
				g,
				ref appdata,
				rect,
				clip,
				this.group.EnabledResolved,
				this.ExplorerBar.AlphaBlendMode);

			g.RenderingOrigin = origin;
			// Translating by the positive offsets reverses the earlier negative translation. When
			// both offsets are zero this is a no-op.
			g.TranslateTransform( leftOffset, topOffset );	
		}
		#endregion DrawBackColorHelper

		#region DrawImageBackgroundHelper
		private void DrawImageBackgroundHelper(System.Drawing.Graphics g,
			ref AppearanceData appdata,
			System.Windows.Forms.Control control,
			System.Drawing.Rectangle rect,
			System.Drawing.Rectangle clip,
			int leftOffset, int topOffset)
		{
			// Nothing to draw without a background image, and returning early also skips the
			// transform changes.
			if (null == appdata.ImageBackground)
				return;

			Point origin = g.RenderingOrigin;
			if ( leftOffset != 0 || topOffset != 0 )
			{
				g.TranslateTransform( -leftOffset, -topOffset );
				g.RenderingOrigin = new Point( -leftOffset, -topOffset );
				clip.Offset( leftOffset, topOffset );
			}

			// Pass in the rect as the parent element rect to which background images will 
			// be relative to.
			//
			DrawUtility.DrawImageBackground(g,
                ref appdata,
                this.ExplorerBar.AlphaBlendMode,
				clip,
				control,
				rect,
				null );

			g.RenderingOrigin = origin;
			g.TranslateTransform( leftOffset, topOffset );	
		}
		#endregion DrawImageBackgroundHelper
	
		#region Initialize

		/// <summary>
		/// Initializes the container.
		/// </summary>
		/// <param name="explorerBar"></param>
		/// <param name="group"></param>
		internal void Initialize(UltraExplorerBar explorerBar, UltraExplorerBarGroup group)
		{
			// Detaching (group null) records the old group's key and index before the field is
			// cleared. Re-initialising with another group does not overwrite the saved values.
			if ( null == group && null != this.group)
			{
				this.lastGroupKey = this.group.Key;
				this.lastGroupIndex = this.group.Index;
			}

			this.explorerBar = explorerBar;
			this.group = group;
		}

		#endregion Initialize

		#region Properties

		/// <summary>
		/// Returns the ExplorerBar that contains this container.
		/// </summary>
		internal UltraExplorerBar ExplorerBar 
		{
			get { return this.explorerBar; }
		}

		/// <summary>
		/// Returns the group that this container contains.
		/// </summary>
		internal UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}

		/// <summary>
		/// Reports the live group's index while attached, otherwise the index recorded at detach
		/// time, or -1 if none was ever recorded.
		/// </summary>
		internal int LastGroupIndex 
		{
			get 
			{
				if ( null != this.group)
				{
					return this.group.Index;
				}
				return this.lastGroupIndex;
			}
		}

		internal string LastGroupKey 
		{
			get 
			{
				if ( null != this.group)
				{
					return this.group.Key;
				}
				return this.lastGroupKey;
			}
		}


		#endregion Properties

		#region BackColor

		/// <summary>
		/// Overridden. Gets/sets the background color for the container.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		#endregion BackColor

		#region OnPaint

		/// <summary>
		/// Called when we need to paint the control.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Raises the Paint event without calling base.OnPaint.
			base.RaisePaintEvent( this, e );
		}

		#endregion OnPaint

		#region PaintBackground

		/// <summary>
		/// Returns false when there is no bar, no group, or the group is not in a collection, so
		/// the caller falls back to the standard background painting.
		/// </summary>
		private bool PaintBackground( PaintEventArgs e )
		{
			if ( null == this.ExplorerBar || null == group )
				return false;

			if ( null == this.Group.ParentCollection )
				return false;

			// If the entire client area is not covered (which will be the case when the control
			// is not sub classed), then we could have left over parent control's color attribute.
			// To address that issue, invalidate the non-clipped regions while the container is
			// not sub classed.
			// 
			if ( ! this.CanSubclass )
			{
				// When the display rectangle moved since the last paint and does not fill the
				// client area, repaint everything so that stale parent colour is not left behind.
				if ( ! this.lastDisplayRectPainted.IsEmpty 
					&& ( this.lastDisplayRectPainted != this.DisplayRectangle
					&& this.ClientRectangle != this.DisplayRectangle )
					)
					this.Invalidate( false );

				this.lastDisplayRectPainted = this.DisplayRectangle;
			}

			// Get the group ui element
			//
			UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement( group );

			// If the group does not exist, dirty and verify child elements to force
			// any new groups that need elements to be created.
			//
			if ( null == groupUIElement && null != this.ExplorerBar && null != this.ExplorerBar.UIElement )
			{
				// Dirtying and verifying the bar's elements, then updating it, forces creation of
				// any group element that is missing before the transparent background is drawn.
				this.ExplorerBar.UIElement.DirtyChildElements( false );
				this.ExplorerBar.UIElement.VerifyChildElements( true );
				this.ExplorerBar.Update( );
			}
			// Draw the background from container's parent
			//
			base.PaintTransparentBackground( e.Graphics, e.ClipRectangle );

			return true;
		}

		#endregion PaintBackground

		#region OnPaintBackground

		/// <summary>
		/// Called when we need to paint the control background.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if ( ! this.PaintBackground( e ) )
				base.OnPaintBackground( e );
		}

		#endregion OnPaintBackground

		#region Infragistics.Shared.Serialization.ICodeDomSerializable Interface

		void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterDeserialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager) { }
		void Infragistics.Shared.Serialization.ICodeDomSerializable.BeforeSerialize(Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo) { }
		void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterSerialize(Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo) { }
		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterDeserializationCompleted(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager) { }
		void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterSerializationCompleted(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager) { }

		#endregion Infragistics.Shared.Serialization.ICodeDomSerializable Interface

		#region IDockableControl Members

		/// <summary>
		/// This container can never be docked.
		/// </summary>
		bool IDockableControl.AllowDocking 
		{
			get { return false; }
		}

		#endregion IDockableControl Members
	}
}
