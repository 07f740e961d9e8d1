using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// A balloon with an icon, a bold caption and a text; it closes after Timeout milliseconds when
	/// EnableTimeout is set, and on deactivation or a key press when asked to.
	/// </summary>
	public class BalloonHelp : BalloonWindow
	{
		private const int MaxTextWidth = 320, Gap = 6;
		private readonly Timer timer = new Timer();
		private Icon icon;
		private string caption = "", content = "";

		public BalloonHelp()
		{
			timer.Tick += new EventHandler(timer_Tick);
			KeyPreview = true;
		}

		public bool CloseOnDeactivate { get; set; }
		public bool CloseOnKeyPress { get; set; }
		public bool EnableTimeout { get; set; }
		public int Timeout { get; set; } = 5000;

		public new Icon Icon
		{
			get { return icon; }
			set { icon = value; Invalidate(); }
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? ""; Invalidate(); }
		}

		public string Content
		{
			get { return content; }
			set { content = value ?? ""; Invalidate(); }
		}

		private Font CaptionFont
		{
			get { return new Font(Font, FontStyle.Bold); }
		}

		private int CaptionLeft
		{
			get { return icon == null ? 0 : icon.Width + Gap; }
		}

		protected override Size GetContentSize()
		{
			Size cap, text = TextRenderer.MeasureText(content, Font, new Size(MaxTextWidth, 0), TextFormatFlags.WordBreak);
			using (Font f = CaptionFont) cap = TextRenderer.MeasureText(caption, f);
			int head = Math.Max(cap.Height, icon == null ? 0 : icon.Height);
			return new Size(Math.Max(CaptionLeft + cap.Width, text.Width), head + Gap + text.Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ContentRectangle;
			int head = icon == null ? 0 : icon.Height;
			if (icon != null) e.Graphics.DrawIcon(icon, r.X, r.Y);
			using (Font f = CaptionFont)
			{
				Size cap = TextRenderer.MeasureText(caption, f);
				head = Math.Max(head, cap.Height);
				TextRenderer.DrawText(e.Graphics, caption, f, new Rectangle(r.X + CaptionLeft, r.Y, r.Width - CaptionLeft, head), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
			TextRenderer.DrawText(e.Graphics, content, Font, new Rectangle(r.X, r.Y + head + Gap, r.Width, r.Height - head - Gap), ForeColor, TextFormatFlags.WordBreak);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (EnableTimeout && Timeout > 0)
			{
				timer.Interval = Timeout;
				timer.Start();
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			timer.Stop();
			Close();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (CloseOnDeactivate) Close();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (CloseOnKeyPress) Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
