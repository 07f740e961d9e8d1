using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DALMEMEX.Win32
{
	/// <summary>
	/// The user32, gdi32, uxtheme and winmm calls of the controls. On Windows each call goes to the
	/// DLL. Elsewhere (no such DLLs) a managed stand-in does the same work through Windows Forms
	/// (cursor, mouse buttons, system information, Control.FromHandle, Form.ActiveForm); cosmetic
	/// messages are dropped. The native popup menus (plain NativeWindows with a modal loop of their
	/// own) go there to Mono's own Win32-like layer, its internal XplatUI class; their layered
	/// shadows and open animation are Windows-only and are not asked for elsewhere.
	/// </summary>
	public sealed class API
	{
		private API() {}

		public static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		private static Exception NoLayers() { return new PlatformNotSupportedException("layered windows and animation need Windows"); }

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
			if (h == IntPtr.Zero) return false;
			object[] a = { h, p.x, p.y };
			X(toScreen ? "ClientToScreen" : "ScreenToClient", a);
			p.x = (int) a[1]; p.y = (int) a[2];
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

		#region Mono's XplatUI (off Windows)
		private static readonly Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
		private static readonly Type monoMsg = typeof(Control).Assembly.GetType("System.Windows.Forms.MSG");
		private static readonly Dictionary<IntPtr, NativeWindow> menus = new Dictionary<IntPtr, NativeWindow>();
		private static readonly Dictionary<IntPtr, PaintEventArgs> menuPaints = new Dictionary<IntPtr, PaintEventArgs>();
		// Mono cannot peek without removing: the message peeked is kept here until GetMessage takes it.
		private static object kept, current;

		private static object X(string name, params object[] args)
		{
			foreach (MethodInfo m in xplat.GetMethods(BindingFlags.Static | BindingFlags.NonPublic))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					return m.Invoke(null, args);
			throw new MissingMethodException(xplat.FullName, name);
		}

		/// <summary>
		/// A menu window (a plain NativeWindow of the controls, not a control's) is taken out of
		/// NativeWindow's table from its first posted message or show on (Mono's map and destroy steps
		/// take every window there for a control's and fail on it), so its messages are handed to it
		/// from here until it releases its handle.
		/// </summary>
		private static void Adopt(IntPtr h)
		{
			NativeWindow w = NativeWindow.FromHandle(h);
			if (w == null || w.GetType().Assembly == typeof(Control).Assembly) return;
			Hashtable table = (Hashtable) typeof(NativeWindow).GetField("window_collection", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			lock (table) table.Remove(h);
			menus[h] = w;
		}

		private static NativeWindow Menu(IntPtr h)
		{
			NativeWindow w;
			if (menus.TryGetValue(h, out w) && w.Handle != h) { menus.Remove(h); w = null; }
			return w;
		}

		private static IntPtr Send(NativeWindow w, IntPtr h, int msg, IntPtr wParam, IntPtr lParam)
		{
			object[] a = { Message.Create(h, msg, wParam, lParam) };
			typeof(NativeWindow).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, a);
			return ((Message) a[0]).Result;
		}

		private static object Field(object m, string name, object value)
		{
			FieldInfo f = monoMsg.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			if (value != null) f.SetValue(m, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
			return f.GetValue(m);
		}

		private static MSG FromMono(object m)
		{
			MSG r = new MSG();
			r.hwnd = (IntPtr) Field(m, "hwnd", null);
			r.message = Convert.ToInt32(Field(m, "message", null));
			r.wParam = (IntPtr) Field(m, "wParam", null);
			r.lParam = (IntPtr) Field(m, "lParam", null);
			return r;
		}

		private static object ToMono(MSG m)
		{
			if (current != null && FromMono(current).Equals(m)) return current;
			object r = Activator.CreateInstance(monoMsg);
			Field(r, "hwnd", m.hwnd); Field(r, "message", m.message); Field(r, "wParam", m.wParam); Field(r, "lParam", m.lParam);
			return r;
		}

		// Takes the next message off Mono's queue into kept; GetMessage waits for one, PeekMessage does not.
		private static bool Fetch(bool wait)
		{
			object[] a = { X("StartLoop", Thread.CurrentThread), Activator.CreateInstance(monoMsg), IntPtr.Zero, 0, 0, (uint) PM_REMOVE };
			if (wait) Array.Resize(ref a, 5);
			if (!(bool) X(wait ? "GetMessage" : "PeekMessage", a) && !wait) return false;
			kept = a[1];
			return true;
		}

		private static bool Peek(ref MSG m, int remove)
		{
			if (kept == null && !Fetch(false)) return false;
			m = FromMono(current = kept);
			// Mono queues paint messages after all others: one asked for alone is there only when first.
			if ((remove & PM_QS_PAINT) != 0 && m.message != (int) WindowMessages.WM_PAINT) return false;
			if ((remove & PM_REMOVE) != 0) kept = null;
			return true;
		}
		#endregion

		public static int LOWORD(int value) { return value & 0xFFFF; }

		public static int SendMessage(IntPtr h, int m, int w, int l) { return IsWindows ? U.SendMessage(h, m, w, l) : SendMessage(h, m, w, (IntPtr) l); }

		// Off Windows only the menu windows get sent messages; the others' are cosmetic and dropped.
		public static int SendMessage(IntPtr h, int m, int w, IntPtr l)
		{
			if (IsWindows) return U.SendMessage(h, m, w, l);
			NativeWindow menu = Menu(h);
			return menu == null ? 0 : (int) Send(menu, h, m, (IntPtr) w, l);
		}

		public static bool PostMessage(IntPtr h, int m, int w, IntPtr l)
		{
			if (IsWindows) return U.PostMessage(h, m, w, l);
			Adopt(h);
			MSG msg = new MSG();
			msg.hwnd = h; msg.message = m; msg.wParam = (IntPtr) w; msg.lParam = l;
			return (bool) X("PostMessage", ToMono(msg));
		}

		public static bool GetWindowRect(IntPtr h, ref RECT r)
		{
			if (IsWindows) return U.GetWindowRect(h, ref r);
			Control c = Control.FromHandle(h);
			if (c == null)
			{
				// A menu window: a top-level popup without border, placed in screen coordinates.
				if (Menu(h) == null) return false;
				object[] a = { h, true, 0, 0, 0, 0, 0, 0 };
				X("GetWindowPos", a);
				r.left = (int) a[2]; r.top = (int) a[3]; r.right = r.left + (int) a[4]; r.bottom = r.top + (int) a[5];
				return true;
			}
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
			if (c == null)
			{
				// A menu window paints through Mono's own paint calls.
				PaintEventArgs pe = (PaintEventArgs) X("PaintEventStart", Message.Create(h, (int) WindowMessages.WM_PAINT, IntPtr.Zero, IntPtr.Zero), h, true);
				ps.hdc = pe.Graphics.GetHdc();
				ps.rcPaint.left = pe.ClipRectangle.Left; ps.rcPaint.top = pe.ClipRectangle.Top;
				ps.rcPaint.right = pe.ClipRectangle.Right; ps.rcPaint.bottom = pe.ClipRectangle.Bottom;
				menuPaints[ps.hdc] = pe;
				return ps.hdc;
			}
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
			PaintEventArgs pe;
			if (menuPaints.TryGetValue(ps.hdc, out pe))
			{
				menuPaints.Remove(ps.hdc);
				pe.Graphics.ReleaseHdc(ps.hdc);
				X("PaintEventEnd", Message.Create(h, (int) WindowMessages.WM_PAINT, IntPtr.Zero, IntPtr.Zero), h, true, pe);
				return true;
			}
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

		// Off Windows the menus ask only for the screen's DC, to measure their items: a bitmap's
		// serves, taken once and kept (so never finalized: a finalizer refuses a taken DC).
		private static Bitmap screenBitmap;
		private static Graphics screen;
		private static IntPtr screenDC;
		public static IntPtr GetDC(IntPtr h)
		{
			if (IsWindows) return U.GetDC(h);
			if (screen != null) return screenDC;
			GC.SuppressFinalize(screen = Graphics.FromImage(screenBitmap = new Bitmap(1, 1)));
			return screenDC = screen.GetHdc();
		}
		public static int ReleaseDC(IntPtr h, IntPtr dc) { return IsWindows ? U.ReleaseDC(h, dc) : 0; }

		public static bool UpdateLayeredWindow(IntPtr h, IntPtr dst, ref POINT pDst, ref SIZE size, IntPtr src, ref POINT pSrc, int key, ref BLENDFUNCTION b, uint flags)
		{
			if (IsWindows) return U.UpdateLayeredWindow(h, dst, ref pDst, ref size, src, ref pSrc, key, ref b, flags);
			throw NoLayers();
		}

		public static bool AnimateWindow(IntPtr h, int time, int flags) { if (IsWindows) return U.AnimateWindow(h, time, flags); throw NoLayers(); }

		public static bool ShowWindow(IntPtr h, int cmd)
		{
			if (IsWindows) return U.ShowWindow(h, cmd);
			Adopt(h);
			return (bool) X("SetVisible", h, cmd != (int) WindowShowMode.SHOW_HIDE, false);
		}

		public static bool ReleaseCapture()
		{
			if (IsWindows) return U.ReleaseCapture();
			// The menus release the mouse after their loop too: once the last menu window is gone, a
			// message the loop left queued goes back to Mono's queue for the window it was meant for,
			// ahead of the messages still waiting there.
			int open = menus.Count;
			foreach (IntPtr h in new List<IntPtr>(menus.Keys)) Menu(h);
			if (open == 0 || menus.Count > 0 || kept == null) return true;
			List<object> queue = new List<object>();
			// Mono makes paint messages last, and again until painted: they end the messages moved.
			do queue.Add(kept); while (FromMono(kept).message != (int) WindowMessages.WM_PAINT && Fetch(false));
			kept = null;
			foreach (object m in queue) X("PostMessage", m);
			return true;
		}

		// Mono sends WM_MOUSELEAVE to every window itself.
		public static bool TrackMouseEvent(ref TRACKMOUSEEVENTS t) { return IsWindows ? U.TrackMouseEvent(ref t) : true; }

		public static IntPtr WindowFromPoint(int x, int y)
		{
			POINT p; p.x = x; p.y = y;
			if (IsWindows) return U.WindowFromPoint(p);
			Control found = null;
			foreach (Form f in Application.OpenForms)
				for (Control c = f; c != null && c.Visible && c.RectangleToScreen(c.ClientRectangle).Contains(x, y); c = c.GetChildAtPoint(c.PointToClient(new Point(x, y))))
					found = c;
			return found == null ? IntPtr.Zero : found.Handle;
		}

		private const int PM_REMOVE = 1, PM_QS_PAINT = 0x200000;
		public static bool WaitMessage() { return IsWindows ? U.WaitMessage() : kept != null || Fetch(true); }
		public static bool PeekMessage(ref MSG m, int h, int min, int max, int remove) { return IsWindows ? U.PeekMessage(ref m, h, min, max, remove) : Peek(ref m, remove); }
		public static int PeekMessage(ref MSG m, IntPtr h, int min, int max, int remove) { return IsWindows ? U.PeekMessage(ref m, h, min, max, remove) : Peek(ref m, remove) ? 1 : 0; }

		public static bool GetMessage(ref MSG m, int h, int min, int max)
		{
			if (IsWindows) return U.GetMessage(ref m, h, min, max);
			if (kept == null) Fetch(true);
			m = FromMono(current = kept);
			kept = null;
			return m.message != (int) WindowMessages.WM_QUIT;
		}

		public static bool TranslateMessage(ref MSG m) { return IsWindows ? U.TranslateMessage(ref m) : (bool) X("TranslateMessage", ToMono(m)); }

		public static IntPtr DispatchMessage(ref MSG m)
		{
			if (IsWindows) return U.DispatchMessage(ref m);
			// Mono's own WM_MOUSE_ENTER has the number of a menu's WM_DISMISS: it gets Mono's handling.
			NativeWindow menu = m.message == (int) WindowMessages.WM_USER + 1 ? null : Menu(m.hwnd);
			return menu != null ? Send(menu, m.hwnd, m.message, m.wParam, m.lParam) : (IntPtr) X("DispatchMessage", ToMono(m));
		}
		public static void PostQuitMessage(int code) { if (IsWindows) U.PostQuitMessage(code); else Application.Exit(); }

		public static IntPtr SetCursor(IntPtr c) { return IsWindows ? U.SetCursor(c) : IntPtr.Zero; }
		public static IntPtr LoadCursor(IntPtr inst, uint id) { return IsWindows ? U.LoadCursor(inst, id) : IntPtr.Zero; }
		public static int HideCaret(IntPtr h) { return IsWindows ? U.HideCaret(h) : 0; }
		public static int ShowCaret(IntPtr h) { return IsWindows ? U.ShowCaret(h) : 0; }
		public static bool InvalidateRect(IntPtr h, ref RECT r, bool erase)
		{
			if (IsWindows) return U.InvalidateRect(h, ref r, erase);
			X("Invalidate", h, r.ToRectangle(), erase);
			return true;
		}

		// Off Windows only the whole window (no region) is asked for.
		public static bool InvalidateRgn(IntPtr h, IntPtr rgn, int erase)
		{
			if (IsWindows) return U.InvalidateRgn(h, rgn, erase);
			RECT r = new RECT();
			if (!GetWindowRect(h, ref r)) return false;
			r.right -= r.left; r.bottom -= r.top; r.left = r.top = 0;
			return InvalidateRect(h, ref r, erase != 0);
		}

		public static bool MoveWindow(IntPtr h, int x, int y, int w, int hh, bool repaint)
		{
			if (IsWindows) return U.MoveWindow(h, x, y, w, hh, repaint);
			X("SetWindowPos", h, x, y, w, hh);
			return true;
		}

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
		public static IntPtr CreateCompatibleDC(IntPtr dc) { if (IsWindows) return U.CreateCompatibleDC(dc); throw NoLayers(); }
		public static bool DeleteDC(IntPtr dc) { return IsWindows && U.DeleteDC(dc); }
		public static IntPtr SelectObject(IntPtr dc, IntPtr o) { if (IsWindows) return U.SelectObject(dc, o); throw NoLayers(); }

		public static IntPtr OpenThemeData(IntPtr h, string cls) { return IsWindows ? U.OpenThemeData(h, cls) : IntPtr.Zero; }
		public static int DrawThemeBackground(IntPtr t, IntPtr dc, int part, int state, ref RECT r, ref RECT clip) { return IsWindows ? U.DrawThemeBackground(t, dc, part, state, ref r, ref clip) : 0; }
		public static int CloseThemeData(IntPtr t) { return IsWindows ? U.CloseThemeData(t) : 0; }
		public static int SetWindowTheme(IntPtr h, string app, string idList) { return IsWindows ? U.SetWindowTheme(h, app, idList) : 0; }
		public static bool sndPlaySound(string sound, uint flags) { return IsWindows && U.sndPlaySound(sound, flags); }
	}
}
