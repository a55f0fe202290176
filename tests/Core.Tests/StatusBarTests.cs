/*
 * Builds an undocked 400 by 24 status bar on a form, adds panels of several styles, and checks
 * them through the bar's element tree. The checks cover element rects, rendered pixels, resolved
 * colours, display text, click events and the panel collection. Draw sizes the root element to the
 * bar and paints it, which also lays out the panel elements; tests call it before reading a
 * panel's UIElement or sending mouse input to the root. Clicks go through the root element's
 * ProcessMouseDown and ProcessMouseUp. The marquee test instead shows the form and pumps messages
 * so its text can advance while it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;

namespace Core.Tests
{
	// The status bar on the core's element tree: panels laid out, drawn and clicked through it.
	public class StatusBarTests
	{
		private static UltraStatusBar CreateBar(Form form)
		{
			UltraStatusBar bar = new UltraStatusBar();
			// With no docking the given bounds hold, so every test measures against 400 by 24.
			bar.Dock = DockStyle.None;
			bar.Bounds = new Rectangle(0, 0, 400, 24);
			bar.SizeGripVisible = DefaultableBoolean.False;
			form.Controls.Add(bar);
			return bar;
		}

		/// <summary>
		/// The same steps as the misc tests' Draw, for the bar. The caller disposes the bitmap.
		/// </summary>
		private static Bitmap Draw(UltraStatusBar bar)
		{
			UIElement root = bar.UIElement;
			((ControlUIElementBase)root).SynchronizeRect();
			Bitmap bitmap = new Bitmap(bar.Width, bar.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				root.Draw(g, new Rectangle(Point.Empty, bar.Size), false, AlphaBlendMode.Disabled);
			return bitmap;
		}

		[Fact]
		public void TextAndProgressPanelsAreDrawnInTheirRects()
		{
			using (Form form = new Form())
			{
				UltraStatusBar bar = CreateBar(form);
				UltraStatusPanel text = bar.Panels.Add("text", "Ready", PanelStyle.Text);
				text.Width = 150;
				UltraStatusPanel progress = bar.Panels.Add("progress", PanelStyle.Progress);
				progress.Width = 200;
				progress.ProgressBarInfo.Value = 50;
				progress.ProgressBarInfo.ShowLabel = false;

				using (Bitmap bitmap = Draw(bar))
				{
					PanelUIElement textElement = text.UIElement;
					PanelUIElement progressElement = progress.UIElement;
					Assert.NotNull(textElement);
					Assert.NotNull(progressElement);
					// The text panel was added first with width 150, so its element must end
					// before the progress element begins.
					Assert.True(textElement.Rect.Right <= progressElement.Rect.Left);
					Assert.Equal("Ready", text.DisplayText);

					// Some text pixels are dark inside the text panel.
					Rectangle t = textElement.RectInsideBorders;
					bool inked = false;
					for (int x = t.Left; x < t.Right && !inked; x++)
						for (int y = t.Top; y < t.Bottom && !inked; y++)
							inked = bitmap.GetPixel(x, y).GetBrightness() < 0.4f;
					Assert.True(inked, "no text drawn in the text panel");

					// Half of the bar is filled with the fill colour, the other half is not.
					ProgressBarUIElement progressBar = (ProgressBarUIElement)progressElement.GetDescendant(typeof(ProgressBarUIElement));
					Rectangle inside = progressBar.RectInsideBorders;
					Rectangle fill = progressBar.FillRect;
					// A value of 50 is expected to fill half the inside width, with one pixel
					// either way for rounding.
					Assert.InRange(fill.Width, inside.Width / 2 - 1, inside.Width / 2 + 1);
					int midY = inside.Top + inside.Height / 2;
					// Samples 2 pixels in from the fill's left edge and 3 in from the inside's
					// right edge, on the middle row, to stay off borders and the fill boundary.
					Assert.Equal(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(fill.Left + 2, midY).ToArgb());
					Assert.NotEqual(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(inside.Right - 3, midY).ToArgb());
				}
			}
		}

		[Fact]
		public void ProgressPanelShowsItsLabelWithThePercentage()
		{
			using (Form form = new Form())
			{
				UltraStatusBar bar = CreateBar(form);
				UltraStatusPanel progress = bar.Panels.Add("progress", PanelStyle.Progress);
				progress.ProgressBarInfo.Maximum = 200;
				progress.ProgressBarInfo.Value = 50;
				progress.ProgressBarInfo.Label = "Done: [Formatted]";
				progress.ProgressBarInfo.PercentFormat = "0.00";
				// 50 of a maximum of 200 is 0.25. [Formatted] in the label must become that
				// fraction in PercentFormat "0.00", and the expected string is built with the same
				// ToString call.
				Assert.Equal("Done: " + (0.25).ToString("0.00"), progress.DisplayText);

				progress.ProgressBarInfo.ShowLabel = false;
				// With ShowLabel off, the panel displays nothing.
				Assert.Equal(string.Empty, progress.DisplayText);
			}
		}

		[Fact]
		public void ButtonPanelClickIsRaisedThroughTheElementTree()
		{
			using (Form form = new Form())
			{
				UltraStatusBar bar = CreateBar(form);
				UltraStatusPanel button = bar.Panels.Add("button", "Go", PanelStyle.Button);
				int clicks = 0;
				// Counts only clicks that name this button panel.
				bar.ButtonClick += delegate (object sender, PanelEventArgs e) { if (e.Panel == button) clicks++; };
				Draw(bar).Dispose();

				ControlUIElementBase root = (ControlUIElementBase)bar.UIElement;
				Rectangle r = button.UIElement.Rect;
				// The centre of the laid-out button rect, which is why Draw runs first.
				Point p = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
				root.ProcessMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				root.ProcessMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				Assert.Equal(1, clicks);

				// Released outside the button: no click.
				root.ProcessMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				root.ProcessMouseUp(new MouseEventArgs(MouseButtons.Left, 1, r.Right + 50, p.Y, 0));
				Assert.Equal(1, clicks);

				// The right button doesn't click.
				root.ProcessMouseDown(new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
				root.ProcessMouseUp(new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void UntoggledKeyStatePanelWithDimStyleIsDrawnGrey()
		{
			using (Form form = new Form())
			{
				UltraStatusBar bar = CreateBar(form);
				UltraStatusPanel key = bar.Panels.Add("key", PanelStyle.KeyState);
				key.KeyStateInfo.DisplayStyle = KeyStateDisplayStyle.Dim;
				key.KeyStateInfo.Toggled = false;
				Draw(bar).Dispose();

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.ForeColor;
				// Only ForeColor is resolved. With DisplayStyle Dim and Toggled false, it must
				// come out as SystemColors.GrayText.
				key.UIElement.ResolveAppearance(ref appearance, ref flags);
				Assert.Equal(SystemColors.GrayText.ToArgb(), appearance.ForeColor.ToArgb());

			}
		}

		[Fact]
		public void PanelsReplacedOrRemovedByIndexLeaveTheBarAsIList()
		{
			using (Form form = new Form())
			{
				UltraStatusBar bar = CreateBar(form);
				bar.Panels.Add("first", "One", PanelStyle.Text);
				TextBox box = new TextBox();
				UltraStatusPanel host = bar.Panels.Add("host", PanelStyle.ControlContainer);
				host.Control = box;
				// A ControlContainer panel parents its control to the bar.
				Assert.Same(bar, box.Parent);

				// Setting a slot replaces its panel: the count stays.
				UltraStatusPanel second = new UltraStatusPanel();
				((System.Collections.IList)bar.Panels)[0] = second;
				Assert.Equal(2, bar.Panels.Count);
				Assert.Same(second, bar.Panels[0]);

				// RemoveAt takes the hosted control off the bar, as Remove does.
				bar.Panels.RemoveAt(1);
				Assert.NotSame(bar, box.Parent);
			}
		}

		[Fact]
		public void ATypingMarqueeTypesOutATextSetWhileItRuns()
		{
			using (Form form = new Form())
			{
				UltraStatusBar bar = CreateBar(form);
				UltraStatusPanel panel = bar.Panels.Add("marquee", "Loading", PanelStyle.Marquee);
				panel.MarqueeInfo.MarqueeStyle = MarqueeStyle.Typing;
				// A delay of 1 keeps the ticks short, so the three-second loop below has room for
				// many steps.
				panel.MarqueeInfo.Delay = 1;
				form.Show();
				panel.MarqueeInfo.Start();
				// The text changes after Start, so the running marquee must take up "Saving". Its
				// 6 characters are the length the loop waits for.
				panel.Text = "Saving";

				int longest = 0;
				// Pumps messages every 5 ms so the marquee can advance on this thread, and tracks
				// the longest CurrentText seen. The loop stops at 6 characters or after three
				// seconds, whichever comes first.
				for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end && longest < 6; System.Threading.Thread.Sleep(5))
				{
					Application.DoEvents();
					longest = Math.Max(longest, panel.MarqueeInfo.CurrentText.Length);
				}
				Assert.Equal(6, longest);
			}
		}
	}
}
