using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// A borderless top-most window shaped as a speech balloon whose tail points at a control.
	/// </summary>
	public class BalloonWindow : Form
	{
		protected const int TailHeight = 16;
		private const int Radius = 10, TailOffset = 24;
		private bool tailUp;
		private int tailX;

		public BalloonWindow()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>Size of the body inside the balloon; subclasses size it to their content.</summary>
		protected virtual Size GetContentSize()
		{
			return new Size(200, 60);
		}

		/// <summary>The body of the balloon, without the tail and the margins.</summary>
		protected Rectangle ContentRectangle
		{
			get { return new Rectangle(Radius, (tailUp ? TailHeight : 0) + Radius, Width - 2 * Radius, Height - TailHeight - 2 * Radius); }
		}

		/// <summary>Shows the balloon with its tail on the middle of <paramref name="anchor"/>: above it when
		/// there is room on the screen, else below.</summary>
		public void ShowBalloon(Control anchor)
		{
			Size content = GetContentSize();
			Size size = new Size(content.Width + 2 * Radius, content.Height + 2 * Radius + TailHeight);
			Point tip = anchor.PointToScreen(new Point(anchor.Width / 2, anchor.Height / 2));
			Rectangle screen = Screen.FromPoint(tip).WorkingArea;
			tailUp = tip.Y - size.Height < screen.Top;
			int left = Math.Max(screen.Left, Math.Min(tip.X - TailOffset, screen.Right - size.Width));
			tailX = Math.Max(Radius, Math.Min(tip.X - left, size.Width - Radius - TailHeight));
			Bounds = new Rectangle(left, tailUp ? tip.Y : tip.Y - size.Height, size.Width, size.Height);
			using (GraphicsPath path = BalloonPath(false)) Region = new Region(path);
			Show();
		}

		private GraphicsPath BalloonPath(bool outline)
		{
			int w = Width - (outline ? 1 : 0), h = Height - TailHeight - (outline ? 1 : 0), top = tailUp ? TailHeight : 0, d = 2 * Radius;
			GraphicsPath path = new GraphicsPath();
			path.AddArc(0, top, d, d, 180, 90);
			if (tailUp) path.AddLines(new Point[] { new Point(tailX, top), new Point(tailX, 0), new Point(tailX + TailHeight, top) });
			path.AddArc(w - d, top, d, d, 270, 90);
			path.AddArc(w - d, top + h - d, d, d, 0, 90);
			if (!tailUp) path.AddLines(new Point[] { new Point(tailX + TailHeight, top + h), new Point(tailX, top + h + TailHeight), new Point(tailX, top + h) });
			path.AddArc(0, top + h - d, d, d, 90, 90);
			path.CloseFigure();
			return path;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = BalloonPath(true))
			using (Brush b = new SolidBrush(BackColor))
			{
				e.Graphics.FillPath(b, path);
				e.Graphics.DrawPath(SystemPens.WindowFrame, path);
			}
		}
	}
}
