namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;
	/// <summary>
	/// Implementation of EmbeddableEditorOwnerBase.
	/// </summary>
	public class CalendarComboEmbeddableOwner : EmbeddableEditorOwnerBase
	{
		#region Private/Internal Vars
	
		/// <summary>
		/// The combo control this owner reports on; set once in the constructor and never null
		/// afterwards, so the members below read it without checks.
		/// </summary>
		protected UltraCalendarCombo control = null;

		/// <summary>
		/// Null when the combo's editor is not a CalendarComboEditor, since it is taken with an
		/// "as" cast.
		/// </summary>
		protected CalendarComboEditor embeddableEditor	= null;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control"></param>
		public CalendarComboEmbeddableOwner( UltraCalendarCombo control ) 
		{
			// A null control is rejected here so every later member can dereference it freely.
			if ( null == control )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_133"));

			this.control = control;

			// Cached after the control is stored, because it is read through this.control.
			embeddableEditor = this.control.Editor as CalendarComboEditor;
		}

		#endregion Constructor
		
		#region GetDataType

		/// <summary>
		/// Gets the data type which is used for parsing, formatting values and such.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Type GetDataType( object ownerContext )
		{
			// Reported as object rather than DateTime, so the value passed through can also be
			// null or another type the control holds.
			return typeof( object );
		}

		#endregion GetDataType

		#region GetControl

		/// <summary>
		/// Gets the control that contains the embeddable editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Control GetControl( object ownerContext )
		{
			return control;
		}

		#endregion GetControl

		#region GetEditor

		/// <summary>
		/// Returns the editor associated with this owner context.
		/// </summary>
		/// <param name="ownerContext">Owner context</param>
		/// <returns></returns>
		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return control.Editor;
		}

		#endregion // GetEditor

		#region GetFormatInfo

		/// <summary>
		/// Returns information about how string to/from value conversions should be performed.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="format">The 'Format' property value.</param>
		/// <param name="provider">The 'FormatProvider' property value.</param>
		public override void GetFormatInfo( object ownerContext, out string format, out System.IFormatProvider provider )
		{
			format = control.Format;
			// The resolved format info is handed over so parsing and display follow the same
			// culture rules as the control.
			provider = control.DateTimeFormatInfoResolved;
		}

		#endregion GetFormatInfo

		#region GetValue

		/// <summary>
		/// Returns the edit value.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override object GetValue( object ownerContext )
		{
			return control.Value;
		}

		#endregion GetValue

		#region IsEnabled

		/// <summary>
		/// Indicates if the embeddable editor is in an enabled state.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsEnabled( object ownerContext ) 
		{
			return control.Enabled;
		}

		#endregion IsEnabled

		#region IsNullable

		/// <summary>
		/// Called to determine if the embeddable editor user is capable of handling
		/// null values. Returns true if it is, false if not.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsNullable( object ownerContext ) 
		{
			// When AllowNull is false the editor should not accept an empty value from the user.
			return control.AllowNull;
		}

		#endregion IsNullable

		#region GetNullText

		/// <summary>
		/// Called to determine what text should be displayed for a 'null' value.
		/// Returns false if it doesn't have any specific text representation for 'null',
		/// true if the nullText parameter contains the text representation of the 'null' value.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="nullText"></param>
		/// <returns></returns>
		public override bool GetNullText( object ownerContext, out string nullText )
		{
			// Always claims to have null text, even when NullDateLabel is empty, so the editor
			// shows this label rather than its own default.
			nullText = control.NullDateLabel;
			return true;
		}
			
		#endregion GetNullText

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance that the embeddable editor will use based on its current state and
		/// for the area specified in the 'area' parameter. 
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="ownerContext"></param>
		/// <param name="requestedProps"></param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>
		/// <returns></returns>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			bool isAppearanceResolved = false;

			// Only the button named "DateButton" gets the date-button appearance; other buttons
			// fall through and stay unresolved.
			if ( EmbeddableEditorArea.Button == area && null != customArea && "DateButton".Equals( customArea ) )
			{
				control.ResolveDateButtonAppearace( ref appearance, ref requestedProps );	
				isAppearanceResolved = true;
			}
            // The text appearance is also resolved for the default area so the editor
            // shows it when it is not in edit mode.
            //
            else if ( EmbeddableEditorArea.Text == area || EmbeddableEditorArea.Default == area )
			{
				control.ResolveAppearance( ref appearance, ref requestedProps );	
					isAppearanceResolved = true;
			}
			
			// False tells the editor to resolve the area with its own defaults.
			return isAppearanceResolved;
		}
			
		#endregion ResolveAppearance

		#region ShouldDrawFocus

		/// <summary>
		/// Indicates if the embeddable editor should draw focus rect when it has input focus.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			// The combo does not want the editor's focus rectangle drawn.
			return false;
		}

		#endregion ShouldDrawFocus

		#region GetEditorElement

		/// <summary>
		/// Returns the editor UIElement that's embedded in the owner.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext ) 
		{
			// Null before the control has built its element tree, in which case there is no editor
			// element to return.
			UIElement uiElement				= ((IUltraControlElement)control).MainUIElement;
			if ( null == uiElement )
				return null;

			// Takes the first embeddable element found under the main element, so the tree is
			// expected to hold one editor element.
			return uiElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}
		
		#endregion GetEditorElement

		#region GetMaxValue

		/// <summary>
		/// Returns the maximum value that can be entered into this editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override object GetMaxValue( object ownerContext )
		{
			// The editor's value range follows the calendar's date limits, keeping typed dates
			// inside the dates the drop-down can show.
			return this.control.CalendarInfo.MaxDate;
		}

		#endregion GetMaxValue

		#region GetMinValue

		/// <summary>
		/// Returns the minimum value that can be entered into this editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override object GetMinValue( object ownerContext )
		{
			return this.control.CalendarInfo.MinDate;
		}

		#endregion GetMinValue

		#region IsReadOnly

		/// <summary>
		/// Returns true if this editor is set to a ReadOnly mode.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsReadOnly( object ownerContext )
		{
			return control.ReadOnly;
		}

		#endregion IsReadOnly

		#region GetBorderStyle

		/// <summary>
		/// Returns the border style value resolved at run-time and indicates whether the value was actually resolved.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="borderStyle"></param>
		/// <returns></returns>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle     = control.BorderStyleResolved;
			return true;
		}
		
		#endregion GetBorderStyle

		#region GetDropDownListOffset

		/// <summary>
		/// If the embeddable editor's button is displayed as in the editor's style then what 
		/// near doesn't include borders since we have to extend it and include the borders
		/// so the button is drawn right. This return value is used when calculating where to
		/// show the drop down list. Basically this value has to be added to the spot where the
		/// editor is to give button extends over the border.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Size GetDropDownListOffset( object ownerContext )
		{
			Size offSet = Size.Empty;

            // The drop-down is shifted by the right and bottom border widths so the list lines up
            // with the outer edge that the button is drawn over; a 2-pixel border on each side
            // gives an offset of 2 by 2.
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( control.BorderStyleResolved, Border3DSide.All );
			offSet.Width = borderWidths.Right;
			offSet.Height = borderWidths.Bottom;
			
			return offSet;
		}

		#endregion GetDropDownListOffset

		#region DesignMode

		/// <summary>
		/// Indicates whether we are in DesignMode or not.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return control.IsDesignMode;
			}
		}

		#endregion DesignMode

		#region GetDisplayStyle

		/// <summary>
		/// Returns display style.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			// Only the Office2003 view style changes the display style; any other view style draws
			// as Standard.
			return ( control.CalendarLook.ViewStyle == ViewStyle.Office2003 ) ? 
				EmbeddableElementDisplayStyle.Office2003 : EmbeddableElementDisplayStyle.Standard;
		}

		#endregion // GetDisplayStyle

		#region DrawAsActive

		/// <summary>
		/// Returns indication of whether the embeddable editor is has key input focus.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			// Standard style leaves active drawing to the editor's default.
			if ( GetDisplayStyle( ownerContext ) == EmbeddableElementDisplayStyle.Standard )
				return DefaultableBoolean.Default;

			// Design mode always draws as active so the designer shows the Office2003 look;
			// otherwise it is active only while focused and inactive when the form is not active.
			if ( DesignMode || control.Focused )
				return DefaultableBoolean.True;
			else if ( ! Utilities.IsControlOnActiveForm( control ) )
				return DefaultableBoolean.False;
			
			return DefaultableBoolean.Default;
		}

		#endregion // DrawAsActive

		#region EnterEditModeOnClick
		
		/// <summary>
		/// Indicates whether entering edit mode on left-mouse-down-single-click should be allowed
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public override bool EnterEditModeOnClick( object ownerContext )
		{
			return true;
		}

		#endregion EnterEditModeOnClick

		#region GetButtonStyle
		
		/// <summary>
		/// Returns ButtonStyle for an embeddable UIElement that supports a button.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="buttonStyle">ButtonStyle for an embeddable UIElement that supports a button.</param> 
		/// <returns></returns>
		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			// Have to call it Office2003, to get the appropriate drawing for the button when it's 
			// clicked. In this case, VisualStudio2005 just draws the button in a disabled state
			buttonStyle = control.ButtonStyle;
			
			// Default is replaced because otherwise the pressed button would not get the intended
			// drawing.
			if ( buttonStyle == UIElementButtonStyle.Default )
				buttonStyle = UIElementButtonStyle.Office2003ToolbarButton;
		
			return true;
		}

		#endregion ButtonStyle

		#region IsKeyMapped

		/// <summary>
		/// Returns true if the keyData parameter is something which has special meaning in the
		/// embeddable editor. This method is called to allow the owner (like grid) to know whether
		/// the particular key has special instruction before performing tasks based on the
		/// keystroke.
		/// </summary>
		/// <param name="keyData"></param>
		/// <param name="element"></param>
		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			// Tab and Shift+Tab are always reported as mapped so a host does not act on them
			// before the combo handles focus movement.
			if ( keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab) )
				return true;

			return this.control.InternalIsInputKey( keyData );
		}		

		#endregion IsKeyMapped
	}
}
