using System;

using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The TabHeaderAreaUIElement class represents the area of an <see cref="UltraTabControl"/> that contains the <see cref="UltraTab"/> objects.
	/// </summary>
	/// <seealso cref="UltraTab.TabHeaderAreaElement"/>
	/// <seealso cref="UltraTabControlBase.UIElement"/>
	public class TabHeaderAreaUIElement : TabGroupUIElement
	{
		#region Private Data Members

		// Store a reference to the tabcontrol so we can reference it 
		// as we draw the UIElements
		//
		private UltraTabControlBase tabControl;

		#endregion Private Data Members

		#region Constructor
		/// <summary>
		/// The base element is built on the control's TabManager, so tabControl must not be null.
		/// </summary>
		internal TabHeaderAreaUIElement(UIElement parent, UltraTabControlBase tabControl) : base(parent, tabControl.TabManager)
		{
			this.tabControl = tabControl;
		}
		#endregion Constructor

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// If DesignMode, we need to add literals to the TabHeader Area.
			//
			if ( this.tabControl.IsDesignMode && this.tabControl.Tabs.Count < 1)
			{
				// Only in design mode with no tabs do these settings apply, centering the
				// placeholder text shown in the empty header area.
				appearance.TextHAlign = HAlign.Center;
				appearance.TextVAlign = VAlign.Middle;

				// Use the designtime literal font.
				// 
				Font fnt = this.tabControl.DesignTimeLiteralFont;

				appearance.FontData.Name = fnt.Name;
				appearance.FontData.SizeInPoints = fnt.SizeInPoints;
				appearance.FontData.Bold			= fnt.Bold			? DefaultableBoolean.True : DefaultableBoolean.False;
				appearance.FontData.Italic			= fnt.Italic		? DefaultableBoolean.True : DefaultableBoolean.False;
				appearance.FontData.Strikeout		= fnt.Strikeout		? DefaultableBoolean.True : DefaultableBoolean.False;
				appearance.FontData.Underline		= fnt.Underline		? DefaultableBoolean.True : DefaultableBoolean.False;
			}
			
			// Called after the design-time values are set; those values then take part in the base
			// resolution.
			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Each class will be responsible for positioning its children. Be sure to 
		/// call base.PositionChildElements for unhandled element types
		/// </summary>
		protected override void PositionChildElements()
		{
			//If DesignTime no tabs then add a Text Element
			//
			if ( !(this.tabControl.IsDesignMode)
				|| (this.tabControl.IsDisposed) || (this.tabControl.Disposing)
				|| this.tabControl.Tabs.Count > 0)
			{
				// At run time, while disposing, or when tabs exist, the base layout is used
				// unchanged.
				base.PositionChildElements();
				return;
			}

			switch ( this.tabControl.Style )
			{
				// These styles skip the placeholder text and keep the base layout even when there
				// are no tabs.
				case UltraTabControlStyle.Wizard:
				case UltraTabControlStyle.NotePage:
				case UltraTabControlStyle.NotePageFlat:
					// Don't just clear the child elements. It causes appearance resolution
					// issues if the UltraTabManager has been used.
					// 
					base.PositionChildElements( );
					return;
				default:

					TextUIElement textElement = null;
					// Check to see if we have a child element that is text
					//
					if (this.ChildElements.Count > 0 && this.ChildElements[0] is TextUIElement)
					{
						// An existing text element is reused so that each layout pass does not
						// allocate a new one.
						textElement = this.ChildElements[0] as TextUIElement;
					}

					// Clear the Child Elements.
					//
					this.ChildElements.Clear();

					string designMessage = SR.GetString("TabHeaderAreaDesignTimeLiteral");
					if (null == textElement)
						textElement = new TextUIElement(this,designMessage);
					else
						textElement.Text = designMessage;

					// Disabled so the placeholder draws as disabled text and reads as a hint, not
					// content.
					textElement.Enabled = false;
					// Follows the tab orientation so the text reads along a vertical header.
					textElement.Vertical = tabControl.IsVerticalTabOrientation;
					textElement.Rect = this.RectInsideBorders;
			
					this.ChildElements.Add(textElement);

					return;
			}
		}

		#endregion // PositionChildElements
	}
}
