/*
 * Drives the misc controls through their UIElement trees and checks the result through events,
 * element rects, resolved appearances, rendered pixels and control locations. Most tests add the
 * control to a Form so it has a parent. They then call Draw, which sizes the root element to the
 * control and paints it into a bitmap; that lays out the child elements before they are queried.
 * The click test feeds raw window messages through WndProc, while the pressed-appearance test
 * calls the root element's Process methods directly. The layout and drop-down tests show the form,
 * so the managers and the popup act on real windows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Xunit;

namespace Core.Tests
{
	// The misc controls on the core's element tree: the button clicked and pressed through it, the
	// label's image and text laid out in it; the drop-down button's popup; the layout managers.
	public class MiscTests
	{
		// Hands window messages to the button as the window system does.
		private class MessageButton : UltraButton
		{
			/// <summary>
			/// Builds the message the way the window system delivers it. For 0x201
			/// (WM_LBUTTONDOWN), wParam carries 1, the MK_LBUTTON flag. lParam packs y into the
			/// high word and x into the low word, so (50, 15) gives 15 &lt;&lt; 16 | 50 = 983090.
			/// </summary>
			public void Send(int msg, int x, int y)
			{
				Message m = Message.Create(this.Handle, msg, new IntPtr(msg == 0x201 ? 1 : 0), new IntPtr((y << 16) | x));
				// WndProc is protected, so only this subclass can call it, and the message is
				// handled at once instead of going through the queue.
				this.WndProc(ref m);
			}
		}

		/// <summary>
		/// SynchronizeRect comes first so the root element matches the control's current size and
		/// its children are laid out before painting. The caller owns the returned bitmap and must
		/// dispose it.
		/// </summary>
		private static Bitmap Draw(Control control, UIElement root)
		{
			((ControlUIElementBase)root).SynchronizeRect();
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				root.Draw(g, new Rectangle(Point.Empty, control.Size), false, AlphaBlendMode.Disabled);
			return bitmap;
		}

		[Fact]
		public void ButtonClickIsRaisedOnceThroughTheElementTree()
		{
			using (Form form = new Form())
			{
				MessageButton button = new MessageButton();
				button.Bounds = new Rectangle(0, 0, 100, 30);
				form.Controls.Add(button);
				int clicks = 0;
				button.Click += delegate { clicks++; };
				// One draw lays out the element tree, so the mouse-down at (50, 15) lands on the
				// button's element.
				Draw(button, button.UIElement).Dispose();

				// The element holding the mouse clicks; the control's own mouse-up then doesn't click again.
				button.Send(0x201, 50, 15);
				// Capture shows that the down went into the element tree, and the click on the up
				// is then raised from there.
				Assert.NotNull(((ControlUIElementBase)button.UIElement).ElementWithMouseCapture);
				button.Send(0x202, 50, 15);
				Assert.Equal(1, clicks);

				// Released outside the button: no click.
				button.Send(0x201, 50, 15);
				button.Send(0x202, 150, 15);
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void PressedAppearanceHoldsOnlyWhileTheMouseIsDownOverTheButton()
		{
			using (Form form = new Form())
			{
				UltraButton button = new UltraButton();
				button.Bounds = new Rectangle(0, 0, 100, 30);
				form.Controls.Add(button);
				button.Appearance.BackColor = Color.White;
				button.PressedAppearance.BackColor = Color.Red;
				Draw(button, button.UIElement).Dispose();
				ControlUIElementBase root = (ControlUIElementBase)button.UIElement;
				// Fetched after Draw so the search runs over the laid-out tree.
				UIElement element = root.GetDescendant(typeof(UltraButtonUIElement));

				// Asks for BackColor only and resolves it again on each call, so each assert reads
				// the colour for the element's state at that moment.
				Func<Color> backColor = delegate
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.BackColor;
					element.ResolveAppearance(ref appearance, ref flags);
					return appearance.BackColor;
				};

				// The root's Process methods are called directly, skipping WndProc. The click
				// count of 1 on down and up, and 0 on moves, tells a press apart from a drag.
				root.ProcessMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 50, 15, 0));
				Assert.Equal(Color.Red, backColor());

				// Dragged off while held: the normal look.
				root.ProcessMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 150, 15, 0));
				Assert.Equal(Color.White, backColor());
				root.ProcessMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 50, 15, 0));
				Assert.Equal(Color.Red, backColor());

				// After the release the pressed look is gone, though the pointer is still over the
				// button.
				root.ProcessMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 50, 15, 0));
				Assert.Equal(Color.White, backColor());
			}
		}

		[Fact]
		public void ButtonRejectsNegativeAutoRepeatTimesWithItsOwnMessages()
		{
			using (UltraButton button = new UltraButton())
			{
				// Assert.Throws returns the exception, so its ParamName can be checked as well.
				ArgumentOutOfRangeException delay = Assert.Throws<ArgumentOutOfRangeException>(delegate { button.AutoRepeatDelay = -1; });
				Assert.Equal("value", delay.ParamName);
				Assert.Throws<ArgumentOutOfRangeException>(delegate { button.AutoRepeatInterval = -2; });

				// -1 is the interval that means no repeat.
				button.AutoRepeatInterval = -1;
				Assert.Equal(-1, button.AutoRepeatInterval);
			}
		}

		[Fact]
		public void LabelImageAndTextArePositionedByTheImageAlignment()
		{
			using (Form form = new Form())
			using (Bitmap red = new Bitmap(16, 16))
			{
				using (Graphics g = Graphics.FromImage(red))
					g.Clear(Color.Red);
				UltraLabel label = new UltraLabel();
				label.Bounds = new Rectangle(0, 0, 200, 30);
				label.Text = "Name";
				label.Appearance.Image = red;
				form.Controls.Add(label);

				Rectangle image = Rectangle.Empty, text = Rectangle.Empty;
				// Redraws and writes the image and text rects into the locals above, so each call
				// reflects the current ImageHAlign.
				Action layout = delegate
				{
					using (Bitmap bitmap = Draw(label, label.UIElement))
					{
						ImageAndTextUIElementEx content = (ImageAndTextUIElementEx)label.UIElement.GetDescendant(typeof(ImageAndTextUIElementEx));
						image = content.ImageElement.Rect;
						text = content.TextElement.Rect;
						// The centre pixel of the image rect must be the solid red of the bitmap,
						// so the image is painted where its element says.
						Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(image.X + image.Width / 2, image.Y + image.Height / 2).ToArgb());
						bool inked = false;
						// Scans the text rect column by column and stops at the first pixel with
						// brightness below 0.4, taken as drawn text.
						for (int x = text.Left; x < text.Right && !inked; x++)
							for (int y = text.Top; y < text.Bottom && !inked; y++)
								inked = bitmap.GetPixel(x, y).GetBrightness() < 0.4f;
						Assert.True(inked, "no text drawn in the text rect");
					}
				};

				layout();
				Assert.Equal(new Size(16, 16), image.Size);
				Assert.True(image.Right <= text.Left, "image left of the text");

				label.Appearance.ImageHAlign = HAlign.Right;
				layout();
				Assert.True(text.Right <= image.Left, "image right of the text");
				// The label is 200 wide, so a right edge past 150 puts the 16-pixel image at the
				// far side, not just after the text.
				Assert.True(image.Right > 150);
			}
		}

		[Fact]
		public void LabelKeepsItsSizeWhenAutoSizeIsTurnedOnAndOffBeforeItsHandleIsMade()
		{
			using (UltraLabel label = new UltraLabel())
			{
				// No form and no handle here, so the size must survive the AutoSize round trip
				// from the property changes alone.
				label.Size = new Size(120, 30);
				label.AutoSize = true;
				label.AutoSize = false;
				Assert.Equal(new Size(120, 30), label.Size);
			}
		}

		[Fact]
		public void FlowLayoutManagerPlacesTheControlsInLinesWrappedAtTheContainersEdge()
		{
			using (Form form = new Form())
			using (UltraFlowLayoutManager flow = new UltraFlowLayoutManager())
			{
				Panel panel = new Panel();
				panel.Bounds = new Rectangle(0, 0, 200, 100);
				form.Controls.Add(panel);
				form.Show();
				// The form is already shown when the manager takes the panel, so it works on a
				// container that has a handle.
				flow.ContainerControl = panel;
				Button[] buttons = new Button[3];
				for (int i = 0; i < buttons.Length; i++)
				{
					buttons[i] = new Button();
					buttons[i].Size = new Size(80, 20);
					panel.Controls.Add(buttons[i]);
				}

				// Two fit in a line with the gap of 5 between them; the third starts the next line.
				Assert.Equal(new Point(0, 0), buttons[0].Location);
				// The second button sits at 80 wide plus the gap of 5, so x = 85. A third would
				// start at 170 and end at 250, past 200, so it wraps to y = 20 + 5 = 25.
				Assert.Equal(new Point(85, 0), buttons[1].Location);
				Assert.Equal(new Point(0, 25), buttons[2].Location);

				// A hidden control leaves its place to the next one.
				buttons[1].Visible = false;
				Assert.Equal(new Point(85, 0), buttons[2].Location);
			}
		}

		[Fact]
		public void GridBagLayoutManagerExpandsAndCollapsesTheColumnsToFitTheContainer()
		{
			using (Form form = new Form())
			using (UltraGridBagLayoutManager gridBag = new UltraGridBagLayoutManager())
			{
				Panel panel = new Panel();
				panel.Bounds = new Rectangle(0, 0, 200, 100);
				form.Controls.Add(panel);
				form.Show();
				// Two 50-wide buttons span only 100. With ExpandToFitWidth the columns are
				// expected to fill the 200-wide panel, and later the 120-wide one.
				gridBag.ExpandToFitWidth = true;
				gridBag.ContainerControl = panel;
				Button first = new Button(), second = new Button();
				first.Size = second.Size = new Size(50, 20);
				panel.Controls.Add(first);
				panel.Controls.Add(second);

				// Side by side in one row, together as wide as the container.
				Assert.Equal(0, first.Left);
				Assert.Equal(first.Right, second.Left);
				Assert.Equal(first.Top, second.Top);
				Assert.Equal(200, second.Right);

				// After the shrink the columns must stay adjacent and end exactly at the new edge.
				panel.Width = 120;
				Assert.Equal(first.Right, second.Left);
				Assert.Equal(120, second.Right);
			}
		}

		[Fact]
		public void DropDownButtonShowsItsPopupControlBelowItAndClosesIt()
		{
			using (Form form = new Form())
			using (UltraPopupControlContainer popup = new UltraPopupControlContainer())
			using (Panel panel = new Panel())
			{
				form.StartPosition = FormStartPosition.Manual;
				// A fixed place for the form keeps the button and the popup within known screen
				// coordinates.
				form.Location = new Point(0, 0);
				panel.Size = new Size(150, 60);
				popup.PopupControl = panel;
				UltraDropDownButton button = new UltraDropDownButton();
				button.Bounds = new Rectangle(10, 10, 120, 30);
				button.PopupItem = popup;
				form.Controls.Add(button);
				form.Show();
				int closed = 0;
				button.ClosedUp += delegate { closed++; };

				button.DropDown();
				Assert.True(button.IsDroppedDown);
				Assert.True(panel.Visible);
				Rectangle below = button.RectangleToScreen(button.ClientRectangle);
				// The panel's top-left in screen coordinates must equal the button's bottom-left,
				// so the popup opens flush below the button.
				Assert.Equal(new Point(below.Left, below.Bottom), panel.PointToScreen(Point.Empty));

				button.CloseUp();
				Assert.False(button.IsDroppedDown);
				// A single CloseUp raises ClosedUp once.
				Assert.Equal(1, closed);
			}
		}
	}
}
