/*
 * Lays out the printed memo for one appointment. Initialize stores the MemoItem and sets the
 * PrimaryContext, and PositionChildElements then stacks a title, label/value rows and a
 * description from top to bottom inside the borders. Each section is placed only when its height
 * on the MemoItem is positive. A working rectangle shrinks as each section is placed, so later
 * sections start below earlier ones. Child elements of each type are taken from the previous child
 * list when available and created otherwise.
 */
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// UI Element used to display a Memo type Appointment
	/// </summary>
	public class MemoItemUIElement : UIElement
	{
		#region Constructor
		internal MemoItemUIElement(SchedulePrintControlUIElement parent) : base(parent)
		{
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The Appointment used to generate the memo.
		/// </summary>
		public Appointment Appointment 
		{ 
			get
			{
				if(memoItem == null)
					return null;
				return memoItem.Appointment;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Stays null until Initialize is called; while it is null, Appointment returns null and
		/// PositionChildElements places no children.
		/// </summary>
		MemoItem memoItem = null;

		internal void Initialize(MemoItem item)
		{
			this.memoItem = item;
			this.PrimaryContext = item == null ? null : item.Appointment;
		}

		/// <summary>
		/// Puts the label at the left of workRect, labelWidth wide, and the value 5 pixels to its
		/// right, valueWidth wide, both of the given height. It returns workRect moved down by that
		/// height, so the next row starts below this one; e.g. Y=100 and Height=300 with height 20
		/// gives Y=120 and Height=280.
		/// </summary>
		private Rectangle PositionLabelAndValueElements(
			ArrayList oldElements,
			string label,
			string value,
			int labelWidth,
			int valueWidth,
			int height,
			Rectangle workRect)
		{
			//Label
			MemoFieldLabelUIElement labelElement =
				UIElement.ExtractExistingElement(oldElements, typeof(MemoFieldLabelUIElement), true) as MemoFieldLabelUIElement;
			if (labelElement == null)
				labelElement = new MemoFieldLabelUIElement(this);
			labelElement.Text = label;
			labelElement.Rect = new Rectangle(workRect.X,
				workRect.Y,
				labelWidth,
				height);
			this.ChildElements.Add(labelElement);

			//Value
			MemoFieldValueUIElement valueElement =
				UIElement.ExtractExistingElement(oldElements, typeof(MemoFieldValueUIElement), true) as MemoFieldValueUIElement;
			if (valueElement == null)
				valueElement = new MemoFieldValueUIElement(this);
			valueElement.Text = value;
			valueElement.Rect = new Rectangle(workRect.X + labelWidth + 5,
				workRect.Y,
				valueWidth,
				height);
			this.ChildElements.Add(valueElement);

			workRect.Height -= height;
			workRect.Y += height;

			return workRect;
		}

		protected override void PositionChildElements()
		{
			//Use the old elements to save on time and overhead
			ArrayList oldElements = childElementsCollection;
			// Detaching the current list before Clear keeps its elements in oldElements, where the
			// helpers below can pick them up for reuse.
			childElementsCollection = null;
			this.ChildElements.Clear();

			MemoItem item = this.memoItem;
			if(item == null)
				return;

			Rectangle workRect = this.RectInsideBorders;
			int labelWidth = item.LabelColumnWidth;
			// The value column gets the width left after the label column and the 5-pixel gap;
			// e.g. a width of 400 with labelWidth 80 gives 315.
			int valueWidth = workRect.Width - (labelWidth + 5);

			#region Title
			if (item.TitleHeight > 0)
				{
				//Title appointment title element
				MemoTitleUIElement titleElement =
					UIElement.ExtractExistingElement(oldElements, typeof(MemoTitleUIElement), true) as MemoTitleUIElement;
				if (titleElement == null)
					titleElement = new MemoTitleUIElement(this);
				titleElement.Text = item.OwnerName;
				titleElement.Rect = new Rectangle(workRect.X,
					workRect.Y,
					workRect.Width,
					item.TitleHeight);
				this.ChildElements.Add(titleElement);
				// The title uses its own height plus a 15-pixel gap before the first row.
				workRect.Height -= item.TitleHeight + 15;
				workRect.Y += item.TitleHeight + 15;
			}
			#endregion Title

			#region Subject
			if (item.SubjectHeight > 0)
			{
				workRect = this.PositionLabelAndValueElements(
					oldElements,
					SR.GetString("PrintMemoLabel_Subject"),
					item.Subject,
					labelWidth,
					valueWidth,
					item.SubjectHeight,
					workRect);
			}
			#endregion Subject

			#region Location
			if (item.LocationHeight > 0)
			{
				workRect = this.PositionLabelAndValueElements(
					oldElements,
					SR.GetString("PrintMemoLabel_Location"),
					item.Location,
					labelWidth,
					valueWidth,
					item.LocationHeight,
					workRect);
			}
			#endregion Location

			// The 15-pixel gap after the subject/location group is added only when at least one
			// row of that group was placed; the start/end and recurrence groups below follow the
			// same rule.
			if (item.LocationHeight > 0 || item.SubjectHeight > 0)
			{
				workRect.Height -= 15;
				workRect.Y += 15;
			}

			#region Start
			if (item.StartHeight > 0)
			{
				workRect = this.PositionLabelAndValueElements(
					oldElements,
					SR.GetString("PrintMemoLabel_Start"),
					item.Start,
					labelWidth,
					valueWidth,
					item.StartHeight,
					workRect);
			}
			#endregion Start

			#region End
			if (item.EndHeight > 0)
			{
				workRect = this.PositionLabelAndValueElements(
					oldElements,
					SR.GetString("PrintMemoLabel_End"),
					item.End,
					labelWidth,
					valueWidth,
					item.EndHeight,
					workRect);
			}
			#endregion End

			if (item.StartHeight > 0 || item.EndHeight > 0)
			{
				workRect.Height -= 15;
				workRect.Y += 15;
			}

			#region Recurrence
			if (item.RecurrenceHeight > 0)
			{
				workRect = this.PositionLabelAndValueElements(
					oldElements,
					SR.GetString("PrintMemoLabel_Recurrence"),
					item.Recurrence,
					labelWidth,
					valueWidth,
					item.RecurrenceHeight,
					workRect);
			}
			#endregion Recurrence

			#region RecurrencePattern
			if (item.RecurrencePatternHeight > 0)
			{
				workRect = this.PositionLabelAndValueElements(
					oldElements,
					SR.GetString("PrintMemoLabel_RecurrencePattern"),
					item.RecurrencePattern,
					labelWidth,
					valueWidth,
					item.RecurrencePatternHeight,
					workRect);
			}
			#endregion RecurrencePattern

			if (item.RecurrenceHeight > 0 || item.RecurrencePatternHeight > 0)
			{
				workRect.Height -= 15;
				workRect.Y += 15;
			}

			#region Description
			// The description spans the full width with no label and comes last, so workRect is
			// not advanced after it.
			if (item.DescriptionHeight > 0)
			{
				//Description
				MemoFieldDescriptionUIElement descriptionElement =
					UIElement.ExtractExistingElement(oldElements, typeof(MemoFieldDescriptionUIElement), true) as MemoFieldDescriptionUIElement;
				if (descriptionElement == null)
					descriptionElement = new MemoFieldDescriptionUIElement(this);
				descriptionElement.Text = item.Description;

				descriptionElement.Rect = new Rectangle(workRect.X,
					workRect.Y,
					workRect.Width,
					item.DescriptionHeight);
				this.ChildElements.Add(descriptionElement);
			}
			#endregion Description


		}
		#endregion
	}
}
