using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DALMEMEX.Win32
{
	/// <summary>
	/// The user32, gdi32, uxtheme and winmm calls of the controls. On Windows each call goes to the
	/// DLL. Elsewhere (no such DLLs) a managed stand-in does the same work through Windows Forms
	/// (cursor, mouse buttons, system information, Control.FromHandle, Form.ActiveForm); cosmetic
	/// messages are dropped; the native popup menus cannot be shown there, so GetDC and the modal
	/// message loop throw PlatformNotSupportedException and a menu fails at once instead of hanging.
	/// </summary>
	public sealed class API
	{
		private API() {}

		public static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		private static Exception NoMenus() { return new PlatformNotSupportedException("menus need Windows"); }

		#region Constants, enums, structs
		public const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;
		public const int WM_CHANGEUISTATE = 0x127, WM_QUERYUISTATE = 0x129, UISF_HIDEACCEL = 2, UIS_SET = 1, UIS_CLEAR = 2;
		public const int VK_LBUTTON = 1, VK_RBUTTON = 2, VK_DOWN = 0x28, TS_DISABLED = 4;
		public const uint SPI_GETNONCLIENTMETRICS = 0x29;

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left, top, right, bottom;
			public Rectangle ToRectangle() { return Rectangle.FromLTRB(left, top, right, bottom); }
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct POINT { public int x, y; }

		[StructLayout(LayoutKind.Sequential)]
		public struct SIZE { public int cx, cy; }

		[StructLayout(LayoutKind.Sequential)]
		public struct MSG
		{
			public IntPtr hwnd;
			public int message;
			public IntPtr wParam, lParam;
			public int time;
			public POINT pt;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public int fErase;
			public RECT rcPaint;
			public int fRestore, fIncUpdate;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] rgbReserved;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BLENDFUNCTION { public byte BlendOp, BlendFlags, SourceConstantAlpha, AlphaFormat; }

		[StructLayout(LayoutKind.Sequential)]
		public struct TRACKMOUSEEVENTS
		{
			public int cbSize, dwFlags;
			public IntPtr hWnd;
			public int dwHoverTime;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct LOGFONT
		{
			public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
			public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct NONCLIENTMETRICS
		{
			public int cbSize, iBorderWidth, iScrollWidth, iScrollHeight, iCaptionWidth, iCaptionHeight;
			public LOGFONT lfCaptionFont;
			public int iSmCaptionWidth, iSmCaptionHeight;
			public LOGFONT lfSMCaptionFont;
			public int iMenuWidth, iMenuHeight;
			public LOGFONT lfMenuFont, lfStatusFont, lfMessageFont;
		}
		#endregion

		#region Native calls (Windows only)
		private static class U
		{
			[DllImport("user32.dll")] public static extern int SendMessage(IntPtr h, int m, int w, int l);
			[DllImport("user32.dll")] public static extern int SendMessage(IntPtr h, int m, int w, IntPtr l);
			[DllImport("user32.dll")] public static extern bool PostMessage(IntPtr h, int m, int w, IntPtr l);
			[DllImport("user32.dll")] public static extern bool GetWindowRect(IntPtr h, ref RECT r);
			[DllImport("user32.dll")] public static extern short GetAsyncKeyState(int vk);
			[DllImport("user32.dll")] public static extern int GetSystemMetrics(int i);
			[DllImport("user32.dll")] public static extern IntPtr GetFocus();
			[DllImport("user32.dll")] public static extern IntPtr GetActiveWindow();
			[DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern int GetWindowText(IntPtr h, StringBuilder s, int n);
			[DllImport("user32.dll")] public static extern IntPtr BeginPaint(IntPtr h, ref PAINTSTRUCT ps);
			[DllImport("user32.dll")] public static extern bool EndPaint(IntPtr h, ref PAINTSTRUCT ps);
			[DllImport("user32.dll")] public static extern bool ClientToScreen(IntPtr h, ref POINT p);
			[DllImport("user32.dll")] public static extern bool ScreenToClient(IntPtr h, ref POINT p);
			[DllImport("user32.dll")] public static extern bool GetCursorPos(ref POINT p);
			[DllImport("user32.dll")] public static extern IntPtr GetDC(IntPtr h);
			[DllImport("user32.dll")] public static extern int ReleaseDC(IntPtr h, IntPtr dc);
			[DllImport("user32.dll")] public static extern bool UpdateLayeredWindow(IntPtr h, IntPtr dst, ref POINT pDst, ref SIZE size, IntPtr src, ref POINT pSrc, int key, ref BLENDFUNCTION b, uint flags);
			[DllImport("user32.dll")] public static extern bool AnimateWindow(IntPtr h, int time, int flags);
			[DllImport("user32.dll")] public static extern bool ShowWindow(IntPtr h, int cmd);
			[DllImport("user32.dll")] public static extern bool ReleaseCapture();
			[DllImport("user32.dll")] public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENTS t);
			[DllImport("user32.dll")] public static extern IntPtr WindowFromPoint(POINT p);
			[DllImport("user32.dll")] public static extern bool WaitMessage();
			[DllImport("user32.dll")] public static extern bool PeekMessage(ref MSG m, int h, int min, int max, int remove);
			[DllImport("user32.dll")] public static extern int PeekMessage(ref MSG m, IntPtr h, int min, int max, int remove);
			[DllImport("user32.dll")] public static extern bool GetMessage(ref MSG m, int h, int min, int max);
			[DllImport("user32.dll")] public static extern bool TranslateMessage(ref MSG m);
			[DllImport("user32.dll")] public static extern IntPtr DispatchMessage(ref MSG m);
			[DllImport("user32.dll")] public static extern void PostQuitMessage(int code);
			[DllImport("user32.dll")] public static extern IntPtr SetCursor(IntPtr c);
			[DllImport("user32.dll")] public static extern IntPtr LoadCursor(IntPtr inst, uint id);
			[DllImport("user32.dll")] public static extern int HideCaret(IntPtr h);
			[DllImport("user32.dll")] public static extern int ShowCaret(IntPtr h);
			[DllImport("user32.dll")] public static extern bool InvalidateRect(IntPtr h, ref RECT r, bool erase);
			[DllImport("user32.dll")] public static extern bool InvalidateRgn(IntPtr h, IntPtr rgn, int erase);
			[DllImport("user32.dll")] public static extern bool MoveWindow(IntPtr h, int x, int y, int w, int hh, bool repaint);
			[DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern bool SystemParametersInfo(uint a, uint p, ref int v, uint w);
			[DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern bool SystemParametersInfo(uint a, uint p, ref NONCLIENTMETRICS v, uint w);
			[DllImport("gdi32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr CreateFontIndirect(ref LOGFONT f);
			[DllImport("gdi32.dll")] public static extern bool DeleteObject(IntPtr o);
			[DllImport("gdi32.dll")] public static extern IntPtr CreateCompatibleDC(IntPtr dc);
			[DllImport("gdi32.dll")] public static extern bool DeleteDC(IntPtr dc);
			[DllImport("gdi32.dll")] public static extern IntPtr SelectObject(IntPtr dc, IntPtr o);
			[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)] public static extern IntPtr OpenThemeData(IntPtr h, string cls);
			[DllImport("uxtheme.dll")] public static extern int DrawThemeBackground(IntPtr t, IntPtr dc, int part, int state, ref RECT r, ref RECT clip);
			[DllImport("uxtheme.dll")] public static extern int CloseThemeData(IntPtr t);
			[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)] public static extern int SetWindowTheme(IntPtr h, string app, string idList);
			[DllImport("winmm.dll", CharSet = CharSet.Unicode)] public static extern bool sndPlaySound(string sound, uint flags);
		}
		#endregion

		#region Managed stand-in helpers (off Windows)
		private static readonly Dictionary<IntPtr, Graphics> paints = new Dictionary<IntPtr, Graphics>();
		private static readonly Dictionary<IntPtr, Bitmap> bitmaps = new Dictionary<IntPtr, Bitmap>();

		private static Rectangle ScreenBounds(Control c)
		{
			return c.Parent == null ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds);
		}

		private static bool MapPoint(IntPtr h, ref POINT p, bool toScreen)
		{
			Control c = Control.FromHandle(h);
			if (c == null) return false;
			Point q = toScreen ? c.PointToScreen(new Point(p.x, p.y)) : c.PointToClient(new Point(p.x, p.y));
			p.x = q.X; p.y = q.Y;
			return true;
		}

		private static IntPtr Focused()
		{
			Control c = Form.ActiveForm;
			while (c is ContainerControl && ((ContainerControl) c).ActiveControl != null)
				c = ((ContainerControl) c).ActiveControl;
			return c != null && c.Focused ? c.Handle : IntPtr.Zero;
		}
		#endregion

		public static int LOWORD(int value) { return value & 0xFFFF; }

		public static int SendMessage(IntPtr h, int m, int w, int l) { return IsWindows ? U.SendMessage(h, m, w, l) : 0; }
		public static int SendMessage(IntPtr h, int m, int w, IntPtr l) { return IsWindows ? U.SendMessage(h, m, w, l) : 0; }
		public static bool PostMessage(IntPtr h, int m, int w, IntPtr l) { return IsWindows && U.PostMessage(h, m, w, l); }

		public static bool GetWindowRect(IntPtr h, ref RECT r)
		{
			if (IsWindows) return U.GetWindowRect(h, ref r);
			Control c = Control.FromHandle(h);
			if (c == null) return false;
			Rectangle b = ScreenBounds(c);
			r.left = b.Left; r.top = b.Top; r.right = b.Right; r.bottom = b.Bottom;
			return true;
		}

		public static short GetAsyncKeyState(int vk)
		{
			if (IsWindows) return U.GetAsyncKeyState(vk);
			MouseButtons b = vk == VK_LBUTTON ? MouseButtons.Left : vk == VK_RBUTTON ? MouseButtons.Right : MouseButtons.None;
			return b != MouseButtons.None && (Control.MouseButtons & b) != 0 ? unchecked((short) 0x8000) : (short) 0;
		}

		public static int GetSystemMetrics(int index)
		{
			if (IsWindows) return U.GetSystemMetrics(index);
			return index == 23 && SystemInformation.MouseButtonsSwapped ? 1 : 0;
		}

		public static IntPtr GetFocus() { return IsWindows ? U.GetFocus() : Focused(); }

		public static IntPtr GetActiveWindow()
		{
			if (IsWindows) return U.GetActiveWindow();
			Form f = Form.ActiveForm;
			return f == null ? IntPtr.Zero : f.Handle;
		}

		public static int GetWindowText(IntPtr h, StringBuilder text, int max)
		{
			if (IsWindows) return U.GetWindowText(h, text, max);
			Control c = Control.FromHandle(h);
			string s = c == null ? "" : c.Text;
			if (s.Length >= max) s = s.Substring(0, max - 1);
			text.Length = 0;
			text.Append(s);
			return s.Length;
		}

		// Off Windows the paint goes to a bitmap (whose HDC Graphics.FromHdc accepts there) that
		// EndPaint copies onto the window.
		public static IntPtr BeginPaint(IntPtr h, ref PAINTSTRUCT ps)
		{
			if (IsWindows) return U.BeginPaint(h, ref ps);
			Control c = Control.FromHandle(h);
			// The default handling of WM_PAINT marks the window as painted, as BeginPaint does.
			Message m = Message.Create(h, (int) WindowMessages.WM_PAINT, IntPtr.Zero, IntPtr.Zero);
			NativeWindow.FromHandle(h).DefWndProc(ref m);
			Bitmap bmp = new Bitmap(Math.Max(1, c.ClientSize.Width), Math.Max(1, c.ClientSize.Height));
			Graphics g = Graphics.FromImage(bmp);
			ps.hdc = g.GetHdc();
			ps.rcPaint.right = bmp.Width; ps.rcPaint.bottom = bmp.Height;
			paints[ps.hdc] = g;
			bitmaps[ps.hdc] = bmp;
			return ps.hdc;
		}

		public static bool EndPaint(IntPtr h, ref PAINTSTRUCT ps)
		{
			if (IsWindows) return U.EndPaint(h, ref ps);
			Graphics g;
			if (!paints.TryGetValue(ps.hdc, out g)) return false;
			Bitmap bmp = bitmaps[ps.hdc];
			paints.Remove(ps.hdc);
			bitmaps.Remove(ps.hdc);
			g.ReleaseHdc(ps.hdc);
			g.Dispose();
			using (Graphics target = Control.FromHandle(h).CreateGraphics())
				target.DrawImageUnscaled(bmp, 0, 0);
			bmp.Dispose();
			return true;
		}

		public static bool ClientToScreen(IntPtr h, ref POINT p) { return IsWindows ? U.ClientToScreen(h, ref p) : MapPoint(h, ref p, true); }
		public static bool ScreenToClient(IntPtr h, ref POINT p) { return IsWindows ? U.ScreenToClient(h, ref p) : MapPoint(h, ref p, false); }

		public static bool GetCursorPos(ref POINT p)
		{
			if (IsWindows) return U.GetCursorPos(ref p);
			p.x = Cursor.Position.X; p.y = Cursor.Position.Y;
			return true;
		}

		public static IntPtr GetDC(IntPtr h) { if (IsWindows) return U.GetDC(h); throw NoMenus(); }
		public static int ReleaseDC(IntPtr h, IntPtr dc) { return IsWindows ? U.ReleaseDC(h, dc) : 0; }

		public static bool UpdateLayeredWindow(IntPtr h, IntPtr dst, ref POINT pDst, ref SIZE size, IntPtr src, ref POINT pSrc, int key, ref BLENDFUNCTION b, uint flags)
		{
			if (IsWindows) return U.UpdateLayeredWindow(h, dst, ref pDst, ref size, src, ref pSrc, key, ref b, flags);
			throw NoMenus();
		}

		public static bool AnimateWindow(IntPtr h, int time, int flags) { if (IsWindows) return U.AnimateWindow(h, time, flags); throw NoMenus(); }
		public static bool ShowWindow(IntPtr h, int cmd) { return IsWindows && U.ShowWindow(h, cmd); }
		public static bool ReleaseCapture() { return IsWindows && U.ReleaseCapture(); }
		public static bool TrackMouseEvent(ref TRACKMOUSEEVENTS t) { if (IsWindows) return U.TrackMouseEvent(ref t); throw NoMenus(); }

		public static IntPtr WindowFromPoint(int x, int y)
		{
			if (!IsWindows) throw NoMenus();
			POINT p; p.x = x; p.y = y;
			return U.WindowFromPoint(p);
		}

		public static bool WaitMessage() { if (IsWindows) return U.WaitMessage(); throw NoMenus(); }
		public static bool PeekMessage(ref MSG m, int h, int min, int max, int remove) { if (IsWindows) return U.PeekMessage(ref m, h, min, max, remove); throw NoMenus(); }
		public static int PeekMessage(ref MSG m, IntPtr h, int min, int max, int remove) { if (IsWindows) return U.PeekMessage(ref m, h, min, max, remove); throw NoMenus(); }
		public static bool GetMessage(ref MSG m, int h, int min, int max) { if (IsWindows) return U.GetMessage(ref m, h, min, max); throw NoMenus(); }
		public static bool TranslateMessage(ref MSG m) { if (IsWindows) return U.TranslateMessage(ref m); throw NoMenus(); }
		public static IntPtr DispatchMessage(ref MSG m) { if (IsWindows) return U.DispatchMessage(ref m); throw NoMenus(); }
		public static void PostQuitMessage(int code) { if (IsWindows) U.PostQuitMessage(code); else Application.Exit(); }

		public static IntPtr SetCursor(IntPtr c) { return IsWindows ? U.SetCursor(c) : IntPtr.Zero; }
		public static IntPtr LoadCursor(IntPtr inst, uint id) { return IsWindows ? U.LoadCursor(inst, id) : IntPtr.Zero; }
		public static int HideCaret(IntPtr h) { return IsWindows ? U.HideCaret(h) : 0; }
		public static int ShowCaret(IntPtr h) { return IsWindows ? U.ShowCaret(h) : 0; }
		public static bool InvalidateRect(IntPtr h, ref RECT r, bool erase) { return IsWindows && U.InvalidateRect(h, ref r, erase); }
		public static bool InvalidateRgn(IntPtr h, IntPtr rgn, int erase) { return IsWindows && U.InvalidateRgn(h, rgn, erase); }
		public static bool MoveWindow(IntPtr h, int x, int y, int w, int hh, bool repaint) { if (IsWindows) return U.MoveWindow(h, x, y, w, hh, repaint); throw NoMenus(); }

		public static bool SystemParametersInfo(uint action, uint param, ref int value, uint winIni)
		{
			if (IsWindows) return U.SystemParametersInfo(action, param, ref value, winIni);
			switch ((SPIPARAM) action)
			{
				case SPIPARAM.SPI_GETMENUSHOWDELAY: value = SystemInformation.MenuShowDelay; return true;
				case SPIPARAM.SPI_GETMENUANIMATION: value = SystemInformation.IsMenuAnimationEnabled ? 1 : 0; return true;
				case SPIPARAM.SPI_GETMENUFADE: value = SystemInformation.IsMenuFadeEnabled ? 1 : 0; return true;
			}
			return false;
		}

		public static bool SystemParametersInfo(uint action, uint param, ref NONCLIENTMETRICS value, uint winIni)
		{
			return IsWindows && U.SystemParametersInfo(action, param, ref value, winIni);
		}

		public static IntPtr CreateFontIndirect(ref LOGFONT f) { return IsWindows ? U.CreateFontIndirect(ref f) : IntPtr.Zero; }
		public static bool DeleteObject(IntPtr o) { return IsWindows && U.DeleteObject(o); }
		public static IntPtr CreateCompatibleDC(IntPtr dc) { if (IsWindows) return U.CreateCompatibleDC(dc); throw NoMenus(); }
		public static bool DeleteDC(IntPtr dc) { return IsWindows && U.DeleteDC(dc); }
		public static IntPtr SelectObject(IntPtr dc, IntPtr o) { if (IsWindows) return U.SelectObject(dc, o); throw NoMenus(); }

		public static IntPtr OpenThemeData(IntPtr h, string cls) { return IsWindows ? U.OpenThemeData(h, cls) : IntPtr.Zero; }
		public static int DrawThemeBackground(IntPtr t, IntPtr dc, int part, int state, ref RECT r, ref RECT clip) { return IsWindows ? U.DrawThemeBackground(t, dc, part, state, ref r, ref clip) : 0; }
		public static int CloseThemeData(IntPtr t) { return IsWindows ? U.CloseThemeData(t) : 0; }
		public static int SetWindowTheme(IntPtr h, string app, string idList) { return IsWindows ? U.SetWindowTheme(h, app, idList) : 0; }
		public static bool sndPlaySound(string sound, uint flags) { return IsWindows && U.sndPlaySound(sound, flags); }
	}
}
