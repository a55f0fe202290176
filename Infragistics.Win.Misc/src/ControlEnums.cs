#pragma warning restore 1591

using System;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Specifies how a split button is displayed.
	/// </summary>
	public enum SplitButtonDisplayStyle
	{
		/// <summary>
		/// The button and the drop down arrow are displayed as separate parts.
		/// </summary>
		SplitButton		= 0,
        /// <summary>
        /// Only the drop down button is displayed.
        /// </summary>
        DropDownButtonOnly	= 1
	}
}

namespace Infragistics.Win.Misc
{
	#region PopupControlContainerPropertyIds Enum

	/// <summary>
	/// Property Ids for the UltraPopupControlContainer component.
	/// </summary>
	public enum PopupControlContainerPropertyIds
	{
		/// <summary>
		/// Returns/sets the control displayed.
		/// </summary>
		PopupControl	= 0
	}
	#endregion //PopupControlContainerPropertyIds Enum

	#region DropDownButtonPropertyIds Enum

	/// <summary>
	/// Property Ids for the drop down button control.
	/// </summary>
	public enum DropDownButtonPropertyIds
	{
		/// <summary>
		/// Returns/sets the style of the drop down button.
		/// </summary>
		Style				= 0,

		/// <summary>
		/// Returns/sets the provider of the popup item.
		/// </summary>
		PopupItemProvider	= 1,

		/// <summary>
		/// Returns/sets the key of the popup item.
		/// </summary>
		PopupItemKey		= 2,

		/// <summary>
		/// Returns/sets the popup item.
		/// </summary>
		PopupItem			= 3,

		/// <summary>
		/// Returns/sets whether the popup is right aligned.
		/// </summary>
		RightAlignPopup		= 4
	}
	#endregion //DropDownButtonPropertyIds Enum

	#region LabelPropertyIds Enum

	/// <summary>
	/// Property Ids for the label control.
	/// </summary>
	public enum LabelPropertyIds
	{
		/// <summary>
		/// Returns/sets the inner border style.
		/// </summary>
		BorderStyleInner	= 0,

		/// <summary>
		/// Returns/sets the outer border style.
		/// </summary>
		BorderStyleOuter	= 1,

		/// <summary>
		/// Returns/sets the padding inside the inner border.
		/// </summary>
		InnerBorderPadding	= 2
	}
	#endregion //LabelPropertyIds Enum
}
