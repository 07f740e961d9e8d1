using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Xunit;

namespace Tests.UltraControls
{
	public class ButtonTests
	{
		// A popup item that is shown until it is closed.
		class TestPopup : IPopupItem
		{
			public event EventHandler Closed;
			public bool IsDisplayed { get; private set; }
			public void Show(PopupInfo popupInfo) { IsDisplayed = true; }
			public void Close() { IsDisplayed = false; Closed(this, EventArgs.Empty); }
		}

		// Presses with the mouse and paints, as the window system would.
		class TestButton : UltraButton
		{
			public void Press(Point p)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			}

			public void Space()
			{
				OnKeyDown(new KeyEventArgs(Keys.Space));
				OnKeyUp(new KeyEventArgs(Keys.Space));
			}

			public Bitmap Render()
			{
				Bitmap b = new Bitmap(Width, Height);
				using (Graphics g = Graphics.FromImage(b))
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				return b;
			}
		}

		class TestDropDownButton : UltraDropDownButton
		{
			public void MouseDownAt(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
		}

		static Bitmap Solid(Color c)
		{
			Bitmap b = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(b))
				g.Clear(c);
			return b;
		}

		[Fact]
		public void ButtonPaintsImageAndTextAndClicksOncePerPress()
		{
			using (Form form = new Form { ClientSize = new Size(200, 100) })
			{
				TestButton button = new TestButton { Bounds = new Rectangle(10, 10, 120, 40), Text = "Buy Now", BackColor = Color.White };
				Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance { Image = Solid(Color.Red), ForeColor = Color.Blue };
				button.Appearance = appearance;
				form.Controls.Add(button);
				form.Show();
				int clicks = 0;
				button.Click += delegate { clicks++; };

				using (Bitmap b = button.Render())
				{
					int red = 0, blue = 0;
					for (int x = 0; x < b.Width; x++)
						for (int y = 0; y < b.Height; y++)
						{
							Color c = b.GetPixel(x, y);
							if (c.R > 200 && c.G < 50 && c.B < 50) red++;
							if (c.B > 150 && c.R < 100 && c.G < 100) blue++;
						}
					Assert.Equal(16 * 16, red);
					Assert.True(blue > 10, "text pixels: " + blue);
				}

				button.Press(new Point(60, 20));
				Assert.Equal(1, clicks);
				button.PerformClick();
				Assert.Equal(2, clicks);
				button.Press(new Point(300, 20));
				Assert.Equal(2, clicks);
				button.Space();
				Assert.Equal(3, clicks);
				button.AutoRepeat = true;
				button.Press(new Point(60, 20));
				Assert.Equal(4, clicks);
			}
		}

		[Fact]
		public void DropDownButtonArrowOpensPopupAndCloseUpIsReported()
		{
			using (Form form = new Form { ClientSize = new Size(200, 100) })
			{
				TestPopup popup = new TestPopup();
				TestDropDownButton button = new TestDropDownButton { Bounds = new Rectangle(10, 10, 144, 28), Text = "More", PopupItem = popup };
				form.Controls.Add(button);
				form.Show();
				int droppingDown = 0, closedUp = 0;
				button.DroppingDown += delegate { droppingDown++; };
				button.ClosedUp += delegate { closedUp++; };

				button.MouseDownAt(new Point(button.Width - 6, 14));
				Assert.Equal(1, droppingDown);
				Assert.True(button.IsDroppedDown);
				Assert.True(popup.IsDisplayed);

				button.CloseUp();
				Application.DoEvents();
				Assert.Equal(1, closedUp);
				Assert.False(button.IsDroppedDown);
			}
		}
	}
}
