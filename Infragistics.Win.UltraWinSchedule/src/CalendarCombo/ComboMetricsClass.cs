namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Drawing;

	public partial class UltraCalendarCombo
	{
		// The half of the drop-down's metrics that works out the date button area below the months.
		internal partial class ComboMetricsClass
		{
			// Space around the date button area, inside it, and the least space between two buttons.
			private static readonly Size DefaultDateButtonAreaSpacing = new Size( 2, 2 );
			private static readonly Size DefaultDateButtonAreaPadding = new Size( 2, 2 );
			private const int MinInterButtonSpacing = 2;

			/// <summary>
			/// Recomputes the date button metrics when the control's metrics changed since the last time.
			/// </summary>
			private void UpdateComboSizeCache()
			{
				if ( this.isUpdatingCache || this.comboMetricsVersion == this.owningControl.MetricsVersion )
					return;

				this.isUpdatingCache = true;

				try
				{
					this.totalCalendarSize = base.SizeToShowAllMonths;
					this.dateButtonAreaSpacing = DefaultDateButtonAreaSpacing;
					this.dateButtonAreaPadding = DefaultDateButtonAreaPadding;

					// Measures the captions and counts the visible buttons.
					this.dateButtonSize = this.GetButtonSize();
					this.dateButtonSizeActual = this.dateButtonSize;

					int count = this.visibleDateButtonCount;
					int areaWidth = Math.Max( 0, this.totalCalendarSize.Width - this.dateButtonAreaSpacing.Width * 2 );
					int interiorWidth = Math.Max( 0, areaWidth - this.dateButtonAreaPadding.Width * 2 );

					this.isDateButtonAreaTooSmall = false;
					this.interButtonSpacing = 0;
					this.interButtonSpacingExtra = 0;

					if ( count > 0 )
					{
						// Buttons are spread evenly with a space before each one and after the last.
						int free = interiorWidth - count * this.dateButtonSize.Width;

						if ( free >= ( count + 1 ) * MinInterButtonSpacing )
						{
							this.interButtonSpacing = free / ( count + 1 );
							this.interButtonSpacingExtra = free % ( count + 1 );
						}
						else
						{
							// Not enough room: the buttons are narrowed, the spare pixels widen the first ones.
							this.isDateButtonAreaTooSmall = true;
							this.interButtonSpacing = MinInterButtonSpacing;

							int width = Math.Max( 0, interiorWidth - ( count + 1 ) * MinInterButtonSpacing );
							this.dateButtonSizeActual = new Size( width / count, this.dateButtonSize.Height );
							this.interButtonSpacingExtra = width % count;
						}
					}

					int areaHeight = count > 0 ? this.dateButtonSize.Height + this.dateButtonAreaPadding.Height * 2 : 0;

					this.dateButtonAreaSize = new Size( areaWidth, areaHeight );
					this.totalButtonAreaSize = new Size( areaWidth + this.dateButtonAreaSpacing.Width * 2,
						areaHeight + this.dateButtonAreaSpacing.Height * 2 );

					this.comboMetricsVersion = this.owningControl.MetricsVersion;
				}
				finally
				{
					this.isUpdatingCache = false;
				}
			}
		}
	}
}
