using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The main element of the <see cref="UltraExplorerBar"/>.
	/// </summary>
	/// 
	public class UltraExplorerBarUIElement : ControlUIElementBase
	{
		#region Constructor
        
        internal UltraExplorerBarUIElement( UltraExplorerBar ultraExplorerBar ) : base( ultraExplorerBar, ultraExplorerBar ) 
        {
        }				
		#endregion	// Constructor
		
		#region BorderStyle
		/// <summary>
		/// Gets the border style of the element.
		/// </summary>
		/// <remarks>Contains the resolved value of <b>BorderStyle</b> enum.</remarks>		
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.ExplorerBar.BorderStyleResolved;
			}
		}
		#endregion
		
		#region BorderSides
		/// <summary>
		/// Gets the border sides of the element.
		/// </summary>
		/// <remarks>The default value is <see cref="Border3DSide"/>.All</remarks>
		public override Border3DSide BorderSides
		{
		    get
		    {
				// Always all sides plus Middle, whatever the border style.
				return Border3DSide.Bottom | Border3DSide.Left | Border3DSide.Right | Border3DSide.Top | Border3DSide.Middle;
		    }
		}
		#endregion

		#region CurrentState

		/// <summary>
		/// Returns the current state of the element.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				return (long)this.ExplorerBar.CurrentState;
			}
		}
			
		#endregion CurrentState

		#region DrawChildElements

        /// <summary>
        /// Used to draw the child elements
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawChildElements( ref UIElementDrawParams drawParams )
        {
            // During an animation the saved before-stage image replaces the normal child drawing.
            // The after-stage is painted on top of whichever was drawn.
            if( null == this.ExplorerBar.AnimationStageBefore )
                base.DrawChildElements( ref drawParams );                        
            else
                this.ExplorerBar.AnimationStageBefore.Draw( drawParams.Graphics );                                    
                        
            if( null != this.ExplorerBar.AnimationStageAfter )
                this.ExplorerBar.AnimationStageAfter.Draw( drawParams.Graphics );                        
        }

		#endregion DrawChildElements

		#region InitAppearance
        /// <summary>
        /// Used to initialize the appearance data and flags when UseAppStyling is turned on
        /// </summary>
        /// <param name="appearance">The AppearanceData to resolve properties into</param>
        /// <param name="requestedProps">Indicates which properties need to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // called during drawing to allow derivatives to init appearance with additional
            // settings, whatever they might be.  note that this is not called when
            // UseAppStyling is false
            if ( null == this.ExplorerBar )
                return;

            this.ExplorerBar.ResolveAppearance( ref appearance, ref requestedProps );

        }
		#endregion // InitAppearance	

		#region KeyActionMappings
		/// <summary>
		/// Returns the KeyActionMappings collection
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.ExplorerBar.KeyActionMappings;
			}
		}
		#endregion // KeyActionMappings
		
		#region OnPreMouseDown

		/// <summary>
		/// OnPreMouseDown - called when the left mouse button was pressed.
		/// </summary>
		/// <param name="msgInfo"></param>
		/// <returns>True to force the base class to cancel the action</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			// Attempt to focus the control if it is not already focused.
			//
			if ( ! this.ExplorerBar.IsDesignMode && this.ExplorerBar.CanFocus && ! this.ExplorerBar.ContainsFocus && this.ExplorerBar.AcceptsFocusResolved )
			{
				// The focus attempt is wrapped so that a SecurityException from Focus, or from the
				// assert, is swallowed rather than breaking the mouse handling.
				try 
				{
					// Focus calls a demand for unmanaged code window permission which the user controls
					// don't have. So we need to assert permission here.
					//
					// --------------------------------------------------------------------------------
					if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType( ) ) )
					{
						// ----------------------------------------------------------------------------
						UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
						// The permission is asserted only when this type shares the library's
						// public key. Otherwise Focus runs with the caller's own permissions.
						uiPermission.Assert( );
					}
					// --------------------------------------------------------------------------------

					this.ExplorerBar.Focus( );
				} 
				catch ( SecurityException )
				{
				}
				
				// Returning true cancels the mouse-down when focus could not be taken, so a bar
				// that failed to get focus does not act on the click.
				if ( ! this.ExplorerBar.ContainsFocus )
					return true;
			}
			return false;
		}

		#endregion // OnPreMouseDown

		#region PerformKeyAction

		// ------------------------------------------------------------------------
		/// <summary>
		/// Performs the specified key action.
		/// </summary>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			return this.ExplorerBar.PerformKeyAction( (UltraExplorerBarAction)actionCode, shift, control );
		}
		// ------------------------------------------------------------------------
		#endregion PerformKeyAction

		#region PositionChildElements
		/// <summary>
		/// Positions child elements of the element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Start with the entire visible portion of the bar
			Rectangle visibleRect = this.RectInsideBorders;

            // Child elements are rebuilt on every layout. Existing elements are taken from the old
            // collection and reused where possible.
            Rectangle childElementsRect          = new Rectangle( 0, 0, 0, 0 );            
			

			// Get the current set of child elements
			UIElementsCollection oldChildElements = this.ChildElements;
			
			// Since we are going to rebuild, re-create the collection
			this.childElementsCollection = null;
			
			// The scroll position is checked before ScrollBarWidth is read, since the width
			// decides how much room the group area gets.
			this.ExplorerBar.VerifyScrollPosition( );

			// Next, Get the width of the vertical scroll bar
			int verticalScrollbarWidth = this.ExplorerBar.ScrollBarWidth;

			GroupAreaUIElement groupAreaChild = (GroupAreaUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(GroupAreaUIElement), true);

            if (null == groupAreaChild) 
				groupAreaChild = new GroupAreaUIElement(this);

            // Calculatge the client rect for the child elements                        
            childElementsRect = visibleRect;
            
            // Reduce the client rectangle based on the size of the scroll bars.
            // We need to position these first, because they occupy space at
            // specific borders of the control
			childElementsRect.Width -= verticalScrollbarWidth;

            // Set the item area element's bounds
            groupAreaChild.Rect = childElementsRect;
            
			// Add it
            base.ChildElements.Add( groupAreaChild );

			// Handle vertical scrollbar
			if ( verticalScrollbarWidth > 0 )
			{
				Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement 
					verticalScrollbarChild = (Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement )
						UIElement.ExtractExistingElement( oldChildElements,
						typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement), true );

				if ( verticalScrollbarChild == null )
					verticalScrollbarChild = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement( this, 
						this.ExplorerBar.ScrollBar );

                // Set the scrollbar's bounds
				childElementsRect = visibleRect;
				// The scrollbar takes exactly the strip the group area gave up, running the full
				// height of the area inside the borders.
				childElementsRect.X = childElementsRect.Right - verticalScrollbarWidth;
				childElementsRect.Width = verticalScrollbarWidth;
				verticalScrollbarChild.Rect = childElementsRect;
	                
				// Add it
				base.ChildElements.Add( verticalScrollbarChild );
			}
		}
		#endregion // PositionChildElements

		#region ExplorerBar

        /// <summary>
        /// Returns the <see cref="UltraExplorerBar"/>
        /// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get 
			{ 
                return this.Control as UltraExplorerBar;
            }
		}
		#endregion ExplorerBar

		#region SupportsVerticalMousePanning
		
        /// <summary>
        /// Indicateds if the element supports vertical mouse panning.
        /// </summary>
        protected override bool SupportsVerticalMousePanning 
		{
			get
			{
				// Prevent mouse panning in the design mode.
				//
				if ( this.ExplorerBar.IsDesignMode )
					return false;

				// If there are no groups, return false.
				//
				if ( this.ExplorerBar.Groups.Count == 0 )
					return false;

				if ( this.ExplorerBar.IsExplorerBarStyle )
				{
					return this.ExplorerBar.IsGroupScrollingRequired;
				}
				else
				{
					// In listbar style, panning needs the pointer over the selected group's inner
					// item area, and that group must be scrollable.
					if ( null != this.ExplorerBar.SelectedGroup )
					{
						UIElement uiElement = this.GetDescendant( typeof( ItemAreaInnerUIElement ), this.ExplorerBar.SelectedGroup );

                        ItemAreaInnerUIElement innerItemArea = uiElement as ItemAreaInnerUIElement;
						if ( null == innerItemArea )
							return false;

						// If the mouse is not on the item area content element, then don't enable mouse panning.
						if ( null != innerItemArea )
						{
							Point pt = this.Control.PointToClient( Control.MousePosition );
							if ( ! innerItemArea.Rect.Contains( pt ) )
								return false;
						}

						// No panning when the content is already at the top and the last item is
						// fully visible, since there is nothing to scroll.
						if ( this.ExplorerBar.SelectedGroup.IsLastItemFullyVisible &&
							0 >= this.ExplorerBar.SelectedGroup.ItemScrollPosition )
							return false;

						return true;
					}

					return false;
				}
			}
		}
		
		#endregion // SupportsVerticalMousePanning
		
		#region SupportsHorizontalMousePanning
		
		/// <summary>
		/// Indicates if the element supports horizontal mouse panning.
		/// </summary>
        protected override bool SupportsHorizontalMousePanning 
		{
			get
			{
				// The bar doesn't support horizontal mouse panning.
				return false;
			}
		}
		
		#endregion // SupportsHorizontalMousePanning
		
		#region OnMousePanVertical

		// Since we are handling the vertical mouse panning for ExplorerBar style differently
		// than we are handling for the Listbar style, overrode OnMousePanVertical method.
		//
        /// <summary>
        /// Called when vertically (either upward or downward) mouse panning needs to be performed.
        /// </summary>
        /// <param name="delta"></param>
        protected override void OnMousePanVertical( int delta ) 
		{
			// In listbar style SelectedGroup is dereferenced without a check, which relies on
			// SupportsVerticalMousePanning having returned true.
			if ( ! this.ExplorerBar.IsExplorerBarStyle )
			{
				if ( delta > 0 )
					this.ExplorerBar.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallIncrement );
				else
					this.ExplorerBar.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallDecrement );
			}
			else
			{
				// We set item area's height based on 16 pixels. So base the pan increment on
				// the same number.
				//
				if ( delta > 0 )
					this.ExplorerBar.ScrollPosition += 16;
				else
					this.ExplorerBar.ScrollPosition -= 16;
			}
		}

		#endregion // OnMousePanVertical
	}
}
