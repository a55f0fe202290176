#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion //Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// The UITypeEditor used to edit the time in a txtEdit control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UITypeEditorEditStyle for this editor is UITypeEditorEditStyle.DropDown</p>
	/// </remarks>
	public class TimeUIEditorDropdown : UITypeEditor
	{
		#region Private Members

		/// <summary>
		/// Kept in a field so OnListClick can close the drop-down opened by EditValue.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;

		#endregion //Private Members

		#region TimeEditorListBox Nested Class

		private class TimeEditorListBox : ListBox
		{
			#region Private Members

			/// <summary>
			/// Spacing between listed times; with the range in CreateListBox this gives 48 entries,
			/// 12:00 AM to 11:30 PM.
			/// </summary>
			private static double minuteIncrement = 30;
			private bool wasItemClicked = false;
			/// <summary>
			/// Set while the list is being filled so that clicks raised by selecting the initial
			/// item do not count as a user choice.
			/// </summary>
			private bool populating = false;

			#endregion //Private Members

			#region Constructor
			internal TimeEditorListBox(DateTime startTime, DateTime endTime, DateTime startValue)
			{
				this.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.Visible = true;

				this.PopulateTimes(startTime, endTime, startValue);
			}
			#endregion //Constructor

			#region IsInputKey

			/// <summary>
			/// Determines if the input key being pressed is a specialized key
			/// </summary>
			/// <param name="keyData"></param>
			/// <returns></returns>
			protected override bool IsInputKey(Keys keyData)
			{
				// Enter is claimed as an input key so it reaches OnKeyDown instead of being
				// handled by the drop-down host.
				if (keyData == Keys.Enter)
				{
					wasItemClicked = true;
					return true;
				}

				return base.IsInputKey(keyData);
			}

			#endregion //IsInputKey

			#region OnKeyDown
			/// <summary>
			/// Process a keyboard event for the ListBox.
			/// </summary>
			/// <param name="e"></param>
			protected override void OnKeyDown(KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					wasItemClicked = true;
					// Enter is routed through OnClick so that both keyboard and mouse selection
					// close the drop-down the same way.
					this.OnClick(  System.EventArgs.Empty );
				}
				else
				{
					base.OnKeyDown (e);
				}
			}
			#endregion //OnKeyDown

			#region OnClick
			/// <summary>
			/// Called a mouse click in the client area.  Checks to make sure the click is within the client coordinates
			/// of the item before treating it as a user selection.
			/// </summary>
			/// <param name="e"></param>
			protected override void OnClick(System.EventArgs e)
			{
				if (!populating)
					wasItemClicked = true;

				base.OnClick(e);
			}
			#endregion //OnClick

			#region WasItemClicked

			/// <summary>
			/// Returns true if an actual item was clicked.
			/// </summary>
			public bool WasItemClicked
			{
				get
				{
					return wasItemClicked;
				}
			}

			#endregion //WasItemClicked

			#region Private Members
			private void PopulateTimes(DateTime startTime, DateTime endTime, DateTime startValue)
			{
				populating = true;
				DateTime tempDateTime = startTime;
				
				int selectedIndex = -1;

				// Inclusive bound; entries run from startTime in steps of minuteIncrement until
				// the next one would pass endTime.
				while (tempDateTime <= endTime)
				{
					// Selects an exact match, otherwise the entry just before the first time later
					// than startValue. For example, 9:10 selects 9:00 and 0:10 selects 0:00.
					if (selectedIndex < 0 && tempDateTime == startValue)
						selectedIndex = this.Items.Count;
					else if (selectedIndex < 0 && tempDateTime > startValue)
						selectedIndex = Math.Max(0, this.Items.Count -1);

					base.Items.Add(tempDateTime.ToString("t"));
					tempDateTime = tempDateTime.AddMinutes(minuteIncrement);
				}

				// Stays -1, meaning no selection, when startValue is later than every entry.
				this.SelectedIndex = selectedIndex;

				populating = false;
			}
			#endregion //Private Members
		}
		#endregion //TimeEditorListBox Nested Class

		#region GetEditStyle
		/// <summary>
		/// Returns what kind of element this class is, in this case, the class is a Dropdown list.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		#endregion GetEditStyle

		#region EditValue
		/// <summary>
		/// Changes the value of the object being passed in.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{

			if (context != null && context.Instance != null && provider != null)
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				TimeTypeConverter converter = context.PropertyDescriptor.Converter as TimeTypeConverter;

				if (this.edSvc != null)
				{
					// Assumes the property uses TimeTypeConverter; a string that cannot be parsed
					// becomes null and the edit is abandoned.
					if (!(value is System.DateTime))
						value = converter.ConvertTo(value, typeof(System.DateTime));

					if (value == null)
						return null;

					// DropDownControl blocks until CloseDropDown is called or the drop-down is
					// dismissed.
					TimeEditorListBox lb = CreateListBox(context, (DateTime)value);
					
					this.edSvc.DropDownControl(lb);

					// The value is replaced only after a real click or Enter; dismissing the
					// drop-down keeps the original value.
					if (lb.SelectedItem != null  && lb.WasItemClicked)
						value = converter.ConvertFrom(lb.SelectedItem.ToString());
				}
			}

			return value;
		}
		#endregion //EditValue
		
		#region CreateListBox
		private TimeEditorListBox  CreateListBox(ITypeDescriptorContext context, DateTime dateValue)
		{
			TimeEditorListBox lb =  null;

			// The list compares full DateTime values, so a value on any other date never matches
			// exactly and falls back to the first entry before it.
			DateTime startDateTime = new DateTime(2001, 12, 31, 0, 0, 0); // Default is 12 am
            DateTime endDateTime = new DateTime(2001, 12, 31, 23, 59, 0);// Default is 11:59 pm

			lb = new TimeEditorListBox(startDateTime, endDateTime, dateValue);

			lb.Click += new EventHandler(OnListClick);
			return lb;
		}

		private void OnListClick( object sender, System.EventArgs  e)
		{
			if (this.edSvc != null)
			{
				this.edSvc.CloseDropDown();
			}
		}
		#endregion //CreateListBox
	}
}
