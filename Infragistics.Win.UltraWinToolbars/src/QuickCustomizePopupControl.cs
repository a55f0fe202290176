using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Popup control displayed by the quick customize tool.
	/// </summary>
	internal sealed class QuickCustomizePopupControl : PopupControlBase
	{
		// Keep a ref to the Main UIElement
		//
		QuickCustomizePopupControlUIElement mainElement = null;

		internal QuickCustomizePopupControl( QuickCustomizeAgent quickCustomizeAgent ) : base( quickCustomizeAgent )
		{
		}

		internal QuickCustomizeAgent QuickCustomizeAgent
		{
			get
			{
				return this.MenuAgent as QuickCustomizeAgent;
			}
		}

		/// <summary>
		/// Overridden
		/// </summary>
		protected internal override bool SupportsAnimation
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Returns the toolbar that the quick customize popup was allocated for.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get
			{
				return this.QuickCustomizeAgent.Toolbar;
			}
		}

		
		/// <summary>
		/// Retrieves the <see cref="QuickCustomizePopupControlUIElement"/> associated with this <see cref="QuickCustomizePopupControl"/>.
		/// </summary>
		/// <returns>The <see cref="QuickCustomizePopupControlUIElement"/> associated with this <see cref="QuickCustomizePopupControl"/>.</returns>
		internal 
			QuickCustomizePopupControlUIElement UIElement
		{
			get
			{
				return this.GetControlUIElement() as QuickCustomizePopupControlUIElement;
			}
		}

		/// <summary>
		/// Retrieves the <see cref="PopupControlUIElementBase"/> associated with this <see cref="ControlBase"/>.
		/// </summary>
		/// <returns>The <see cref="ControlUIElementBase"/> associated with this <see cref="ControlBase"/>.</returns>
		internal protected override ControlUIElementBase GetControlUIElement()
		{
			// The main element is created once on first request and then reused for the control's
			// lifetime.
			if ( null == this.mainElement )
				this.mainElement = new QuickCustomizePopupControlUIElement( this );
			
			return this.mainElement;
		}

		
	}

	/// <summary>
	/// Main UI element of <see cref="QuickCustomizePopupControl"/> class.
	/// </summary>
	public class QuickCustomizePopupControlUIElement : PopupMenuControlUIElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QuickCustomizePopupControlUIElement"/> class.
		/// </summary>
		/// <param name="popupControl"></param>
		internal QuickCustomizePopupControlUIElement( QuickCustomizePopupControl popupControl ) : base( popupControl )
		{
		}

		/// <summary>
		/// Overridden.  Indicates the maximum number of child elements the element expects to have.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// We have only 5 child elements.
				//
				return 5;
			}
		}

		/// <summary>
		/// Initializes the appearance with colors from the menu agent for the menu.
		/// </summary>
		/// <param name="appearance">Reference to the <see cref="AppearanceData"/> structure whose members are being resolved.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> indicating the AppearanceData members that are being requested.</param>
		protected override 
			void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Have the agent resolve menu appearance properties.
			//
			this.MenuAgent.ResolveMenuAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Lays out child elements of this element.
		/// </summary>
		protected override 
			void PositionChildElements()
		{
			Rectangle borderRect = this.RectInsideBorders;
			Rectangle rect = borderRect;

			// Get the bounds of the hosted bumped tools dock area, if any.
			// 
			Rectangle dockAreaRect = Rectangle.Empty;
			// The first hosted control, when present, is the overflow dock area placed at the top.
			if ( this.Control.Controls.Count > 0 )
				dockAreaRect = this.Control.Controls[0].Bounds;

			// Save the collection to ExtractExistingElement later
			UIElementsCollection oldChildElements = base.ChildElements;
			// The collection is detached before the early return, so a popup with no customizable
			// toolbars ends up with no children.
			base.childElementsCollection = null;

			// If there are no customizeable toolbars then don't add the toolbar picker item
			//
			if ( !this.Tool.AreAnyToolbarsCustomizable )
				return;

			// When a dock area is hosted, skip it and add the separator below it
			//
			if ( !dockAreaRect.IsEmpty )
			{
				// The item area starts below the hosted dock area and the separator.
				rect.Y += dockAreaRect.Height;
				rect.Height -= dockAreaRect.Height;

				// Add the separator
				//
				PopupMenuSeparatorItemUIElement separatorElement = 
					(PopupMenuSeparatorItemUIElement)UIElement.ExtractExistingElement( oldChildElements,
					typeof(PopupMenuSeparatorItemUIElement), true );

				if ( null == separatorElement ) 
				{
					separatorElement = new PopupMenuSeparatorItemUIElement( this );
				}
				
				Rectangle sepRect = rect;
				sepRect.Height = this.MenuAgent.Metrics.MenuitemSeparatorHeight;

				separatorElement.Rect = sepRect;

				this.ChildElements.Add( separatorElement );


				rect.Y += this.MenuAgent.Metrics.MenuitemSeparatorHeight;
				rect.Height -= this.MenuAgent.Metrics.MenuitemSeparatorHeight;
			}

			// Add the popup menu element
			//
			PopupMenuItemAreaUIElement itemAreaElement = 
				(PopupMenuItemAreaUIElement)UIElement.ExtractExistingElement( oldChildElements,
				typeof(PopupMenuItemAreaUIElement), true );

			if ( itemAreaElement == null ) 
			{
				itemAreaElement = new PopupMenuItemAreaUIElement( this, this.MenuAgent );
			}
			else
				itemAreaElement.InitializeElement( this.MenuAgent );

			// The item area takes whatever height is left after the dock area and the separator.
			itemAreaElement.Rect = rect;

			this.ChildElements.Add( itemAreaElement );
		}

		/// <summary>
		/// Returns the toolbar that the quick customize popup was allocated for.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				return ((QuickCustomizePopupControl)this.PopupControl).Toolbar;
			}
		}
		
		internal QuickCustomizeTool Tool
		{
			get
			{
				return this.Toolbar.QuickCustomizeTool;
			}
		}


	}
}
