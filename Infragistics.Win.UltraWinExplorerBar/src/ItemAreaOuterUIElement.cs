using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// An element used for displaying an explorer bar item which
	/// is part of an expanded group.
	/// </summary>
	public class ItemAreaOuterUIElement : UIElement
	{
		#region Private Variables

		// AS 3/12/03 WTB 1169
		// We don't want to track mouse movement when
		// we are not displaying the item with hot
		// track appearance.
		//
		private bool isMouseOver = false;

		#endregion // member variables

		#region Constructor
		/// <summary>
		/// Created only inside this library, by the parent group element's layout.
		/// </summary>
		internal ItemAreaOuterUIElement( UIElement parent ) : base( parent ) {}
		#endregion // Constructor

		#region BorderStyle

		// AS 5/1/03 WTB1132
		/// <summary>
		/// Returns the border style for the group area.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				// This reads Group with no null check, so it throws if the parent is not a
				// GroupUIElement.
				return this.Group.SettingsResolved.BorderStyleItemArea;
			}
		}

		#endregion // BorderStyle

		// AS 5/6/03
		#region BorderSides

		/// <summary>
		/// Returns the sides that should have borders drawn.
		/// </summary>
        /// <remarks>
        /// <para class="body">Default is Top|Left|Right|Bottom.</para>
        /// </remarks>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{
				// All four sides always get a border, whatever the group settings are.
				return Border3DSide.All;
			}
		}

		#endregion // BorderSides
		
		#region InitAppearance

		/// <summary>
		/// Initializes an appearance object based on the element's current state.
		/// </summary>
		/// <param name="appearance">Appearance object to be resolved.</param>
		/// <param name="requestedProps">Flags indicating which properties to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// These should be set
			if ( this.Group == null || this.ExplorerBar == null )
				return;

			// AS 11/11/04 WTB1408
			// disable the background alpha and gradient since we're not 
			// resolving the backcolor.
			//
			requestedProps = requestedProps & ~((AppearancePropFlags)0x03E00008);

			// The flags are cleared before the group resolves, so the group never fills those
			// properties for this element and leaves them to other resolution.
			this.Group.ResolveOuterItemAreaAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region IsElementDrawn

		// AS 8/12/03 LockList
		/// <summary>
		/// Indicates whether the element is drawn.
		/// </summary>
		public override bool IsElementDrawn
		{
			get
			{
				// The bar is read once so that all the checks below test the same instance.
				UltraExplorerBar bar = this.ExplorerBar;

				// when we are drawing a group collapse or expand animation, we 
				// don't want to draw group areas for any of the groups except
				// the one being animated to minimize flicker
				if (bar != null
					&& bar.AnimationGroup == this.Group
					&& !bar.IsAnimationPending)
				{
					// Only the animated group's area is hidden, and only during a collapse or
					// expand animation that has already started. Pending animations and other
					// animation types draw normally.
					if (bar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse
						|| bar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand)
						return false;
				}

				return base.IsElementDrawn;
			}
		}
		#endregion // IsElementDrawn
		
		#region ProcessMouseEnter

		// AS 3/12/03 WTB 1169
		// Invalidate the element so it will redraw with the
		// hot-track appearance.
		//
		/// <summary>
		/// Invoked when the mouse has entered the <see cref="UIElement.Rect"/>.
		/// </summary>
		protected override void OnMouseEnter() 
		{
			try
			{
				// The flag and the redraw happen in finally, so the element still records the
				// hover if the base handler throws.
				base.OnMouseEnter();
			}
			finally
			{
				// AS 3/12/03 WTB 1169
				// We don't want to track mouse movement when
				// we are not displaying the item with hot
				// track appearance.
				//
				this.isMouseOver = true;

				// AS 10/24/03 LockList
				// We need to make sure we don't dirty things while an animation
				// is taking place so that it doesn't cause it to flicker.
				//
				if (this.ExplorerBar != null && !this.ExplorerBar.IsAnimationActive)
				{
					// Redrawing is skipped during an animation. The flag is still set, so the next
					// layout still sees the hover.
					this.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Invoked when the mouse has left the <see cref="UIElement.Rect"/>.
		/// </summary>
		protected override void OnMouseLeave() 
		{
			try
			{
				base.OnMouseLeave();
			}
			finally
			{
				// AS 3/12/03 WTB 1169
				// We don't want to track mouse movement when
				// we are not displaying the item with hot
				// track appearance. We need to set this before
				// we dirty the child elements so the positioning
				// routine won't consider we are still hot.
				//
				this.isMouseOver = false;

				// This redraws even during an animation, unlike OnMouseEnter, so the hot-track
				// look is always cleared.
				this.DirtyChildElements( true);
			}
		}


		#endregion // ProcessMouseEnter

        #region PositionChildElements

		/// <summary>
		/// Creates and positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// size the element
			//
			Rectangle elementRect = this.RectInsideBorders;
			Rectangle childRect = new Rectangle( 0, 0, 0, 0 );

			// Lock the child element collection while we position
			// the child elements (because we are about to wipe out the 
			// collection and need to avoid re-entrancy problems)
			// 
			UIElementsCollection oldChildElements = this.ChildElements;
			// Clearing the field makes ChildElements build a new collection, so the old one can be
			// picked over without being changed while it is read.
			this.childElementsCollection = null;

			// An existing middle element is reused when there is one, so its state carries over
			// between layouts. Only a new one is created if there is none.
			ItemAreaMiddleUIElement middleArea = (ItemAreaMiddleUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof(ItemAreaMiddleUIElement), true );

			if ( middleArea == null )
			{
				middleArea = new ItemAreaMiddleUIElement( this );
			}

			// Reduce size by the item area margins
			//
			childRect = UltraExplorerBarUtility.RectMinusMargins( elementRect, this.Group.SettingsResolved.ItemAreaOuterMargins ); 

			// The middle area is inset from the inside of the borders by the group's outer item
			// area margins.
			middleArea.Rect = childRect;

			// Old children that were not extracted are not added back, so they are dropped from
			// this layout.
			this.ChildElements.Add( middleArea );
		}

        #endregion // PositionChildElements

		#region Public Properties

		#region Group

		/// <summary>
		/// Returns the <see cref="UltraExplorerBarGroup"/> that this elemement represents
		/// either directly or indirectly.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get 
			{ 
				// This returns null when the parent is not a group element. InitAppearance checks
				// for that null, but BorderStyle and PositionChildElements do not.
				GroupUIElement groupElem = this.parentElement as GroupUIElement;

				if ( groupElem != null )
					return groupElem.Group;

				return null;
			}
		}

		#endregion // Container

		#region ExplorerBar

		/// <summary>
		/// Returns the <see cref="UltraExplorerBar"/> that contains the element.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
                if ( this.Group == null || this.Group.ExplorerBar == null )
					return null;

                // This returns null if the hosting control is not an UltraExplorerBar, even when
                // the group has a bar.
                return this.Control as UltraExplorerBar;
			}
		}
		#endregion // ExplorerBar

		#region IsMouseOver

		// AS 3/12/03 WTB 1169
		/// <summary>
		/// Indicates whether the mouse is over the element.
		/// </summary>
		internal bool IsMouseOver
		{
			get { return this.isMouseOver; }
		}

		#endregion // IsMouseOver

		#endregion // Public Properties

		#region Internal Methods
		// AS 5/8/03
		internal void InternalInitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// This exposes the protected resolution so other classes in the library can resolve
			// this element's appearance, with the same flag mask applied.
			this.InitAppearance( ref appearance, ref requestedProps );
		}


		#endregion //Internal Methods
	}
}
