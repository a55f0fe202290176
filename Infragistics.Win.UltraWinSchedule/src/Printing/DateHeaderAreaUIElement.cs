/*
 * Lays out the date header at the top of a printed calendar section from a DateHeaderInfo that
 * supplies the texts, heights and flags. After any padding is applied, a multi-month calendar
 * placeholder may be placed on the right, centered vertically. The date caption is then stacked in
 * the remaining width, with the day caption below it. Appearance is resolved through the print
 * document, the border is fixed as solid, and each child element is created lazily and reused.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Printing;


namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement used in the CalendarSectionUIElement, represents the date header area.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// The DateHeaderAreaUIElement is represented in the UIElement tree as a child of a 
    /// CalendarSectionUIElement. The CalendarSectionUIElement is a child of the 
    /// SchedulePrintControlUIElement, and so on up the tree with the control's UIElement at
    /// the top.
    /// </p>
    /// <seealso cref="T:Infragistics.Win.UIElement"/>			
    /// </remarks>
    public class DateHeaderAreaUIElement : UIElement
    {
		#region Constructor

		internal DateHeaderAreaUIElement( UIElement parent ) 
            : base( parent )
		{
		}

		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region PrintControl

		internal UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		#endregion // PrintControl

		#region PrintDocument

		internal UltraSchedulePrintDocument PrintDocument
		{
			get
			{
				// Requires the control to be an UltraSchedulePrintControl, because the cast result
				// is used without a null check.
				return this.PrintControl.PrintDocument;
			}
		}

		#endregion // PrintDocument

		#region HeaderInfo

		/// <summary>
		/// Only stores the value, so nothing is laid out until PositionChildElements runs with it.
		/// </summary>
		internal DateHeaderInfo HeaderInfo
		{
			get
			{
				return this.headerInfo;
			}
			set
			{
				this.headerInfo = value;
			}
		}

		#endregion HeaderInfo

		#endregion // Public Properties

		#region Private Properties

		#region DateCaptionElement

		private DateHeaderAreaDateUIElement DateCaptionElement
		{
			get
			{
				if ( null == this.dateCaptionElement )
					this.dateCaptionElement = new DateHeaderAreaDateUIElement( this );

				return this.dateCaptionElement;
			}
		}

		#endregion DateCaptionElement

		#region DayCaptionElement

		private DateHeaderDayNameUIElement DayCaptionElement
		{
			get
			{
				if ( null == this.dayCaptionElement )
					this.dayCaptionElement = new DateHeaderDayNameUIElement( this );

				return this.dayCaptionElement;
			}
		}

		#endregion DayCaptionElement

		#region MonthViewMultiElement

		private ScheduleControlPlaceHolderUIElement MonthViewMultiElement
		{
			get
			{
				// Created with the date header variant of the placeholder type, separate from the
				// placeholder used in the calendar body.
				if ( null == this.monthViewMultiElement )
					this.monthViewMultiElement = new ScheduleControlPlaceHolderUIElement( this, SchedulePlaceHolderType.MonthViewMultiDateHeader );

				return this.monthViewMultiElement;
			}
		}

		#endregion // MonthViewMultiElement

		#endregion // Private Properties

		#endregion // Properties

		#region Methods

		#region Base Overrides

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
			// Assigning any border style throws NotSupportedException.
			set
			{
                // DateHeaderAreaUIElement should always have a solid border style.
				throw new NotSupportedException();
			}
		}

        #endregion // BorderStyle

        #region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.PrintDocument.ResolveDateHeaderAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #region PositionChildElements

        protected override void PositionChildElements()
        {
			Rectangle availableRect = this.RectInsideBorders;

			// If we do not have date header info, then return.
			// 
			DateHeaderInfo headerInfo = this.headerInfo;
			// This returns before the child list is cleared, so children from an earlier layout
			// stay as they were.
			if ( null == headerInfo )
				return;

			if ( headerInfo.HasPadding )
				availableRect = headerInfo.Padding.AdjustRect( availableRect, false );

			this.ChildElements.Clear();

			if ( headerInfo.IncludeMonthViewMulti && headerInfo.DisplayMonthViewMulti )
			{
				// Only the size comes from the header info. The position is computed by aligning
				// the rect right and centering it vertically within the available rect.
				Rectangle monthViewMultiElemRect = new Rectangle( Point.Empty, headerInfo.MonthViewMultiSize );

				// Adjust the rect with the alignment specified.
				DrawUtility.AdjustHAlign( HAlign.Right, ref monthViewMultiElemRect, availableRect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref monthViewMultiElemRect, availableRect );

				this.MonthViewMultiElement.Rect = monthViewMultiElemRect;
				this.ChildElements.Add( this.MonthViewMultiElement );

				// Right alignment keeps the left edge fixed, so narrowing the width keeps the
				// captions clear of the calendar. For example, 500 wide with a 150 wide calendar
				// leaves 350 for the captions.
				availableRect.Width -= monthViewMultiElemRect.Width;
			}

			// With captions turned off, only the multi-month placeholder (if any) is shown.
			if (!headerInfo.DisplayDateCaptions)
				return;

			if (null != headerInfo.DateCaption)
			{
				int	dateCaptionHeight = headerInfo.DateCaptionHeight;

				Rectangle dateCaptionRect = new Rectangle(availableRect.Left, availableRect.Top, availableRect.Width, dateCaptionHeight);

				this.DateCaptionElement.Rect = dateCaptionRect;
				this.DateCaptionElement.Text = headerInfo.DateCaption;
				this.DateCaptionElement.MultiLine = true;

				this.ChildElements.Add(this.DateCaptionElement);

				// The day caption goes directly below the date caption, or at the top when there
				// is no date caption.
				availableRect.Y += dateCaptionHeight;
				availableRect.Height -= dateCaptionHeight;
			}

			if (null != headerInfo.DayCaption)
			{
				int dayCaptionHeight = headerInfo.DayCaptionHeight;

				Rectangle dayCaptionRect = new Rectangle(availableRect.Left, availableRect.Top, availableRect.Width, dayCaptionHeight);

				this.DayCaptionElement.Rect = dayCaptionRect;
				this.DayCaptionElement.Text = headerInfo.DayCaption;

				this.ChildElements.Add(this.DayCaptionElement);

				availableRect.Y += dayCaptionHeight;
				availableRect.Height -= dayCaptionHeight;
			}
        }

        #endregion // PositionChildElements

		#endregion // Base Overrides

		#endregion // Methods

		private DateHeaderInfo				headerInfo;

		private DateHeaderAreaDateUIElement	dateCaptionElement;
		private DateHeaderDayNameUIElement	dayCaptionElement;
		private ScheduleControlPlaceHolderUIElement monthViewMultiElement;
	}
}
