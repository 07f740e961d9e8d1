using System;
using System.Drawing;

namespace DALMEMEX.Library
{
	/// <summary>
	/// The built-in colour tables: Dynamic follows the system colours each time it is read,
	/// Classic uses the plain system colours, XPOlive is the fixed olive palette.
	/// </summary>
	public sealed class ColorTables
	{
		private ColorTables() {}

		public static readonly IColorTable Dynamic = new Table(BuildDynamic);
		public static readonly IColorTable Classic = new Table(BuildClassic);
		public static readonly IColorTable XPOlive = new Table(BuildOlive);

		private sealed class Table : IColorTable
		{
			private readonly Func<Color[]> build;
			private ColorCollection fixedColors;

			public Table(Func<Color[]> build) { this.build = build; }

			public ColorCollection Colors
			{
				get
				{
					if (fixedColors != null) return fixedColors;
					ColorCollection c = new ColorCollection();
					foreach (Color color in build()) c.Add(color);
					if (build != BuildDynamic) fixedColors = c;
					return c;
				}
			}
		}

		// Mixes a with b, taking the given part of a.
		private static Color Mix(Color a, Color b, double part)
		{
			return Color.FromArgb((int) (a.R * part + b.R * (1 - part)), (int) (a.G * part + b.G * (1 - part)), (int) (a.B * part + b.B * (1 - part)));
		}

		private static Color[] BuildDynamic()
		{
			Color c = SystemColors.Control, w = SystemColors.Window, h = SystemColors.Highlight, d = SystemColors.ControlDark, t = SystemColors.ControlText;
			Color bar1 = Mix(c, w, 0.2), bar2 = Mix(c, d, 0.8), hot = Mix(h, w, 0.3), pressed = Mix(h, w, 0.5);
			return new Color[] {
				/* ActiveEnd.. */ Mix(h, w, 0.55), Mix(h, w, 0.35), Mix(c, w, 0.5), w, Mix(c, w, 0.4), d, h,
				/* ButtonChecked1.. */ Mix(h, w, 0.2), Mix(h, w, 0.3), Mix(h, w, 0.15), hot, Mix(h, w, 0.45), pressed,
				/* ButtonPressedText.. */ t, t, Mix(h, w, 0.2), pressed,
				/* ContainerBackground1.. */ Mix(c, w, 0.5), c, Mix(c, w, 0.2), Mix(c, d, 0.6), Mix(c, w, 0.6),
				/* DesktopAlertNormalFore.. */ t, h, w, d, SystemColors.ControlDarkDark,
				/* FocusEnd.. */ Mix(h, w, 0.5), Mix(h, w, 0.25), bar2, d, w, h,
				/* HotLightEnd.. */ Mix(h, w, 0.35), Mix(h, w, 0.15), bar1, bar1, bar2, bar2, bar2, bar1,
				/* MenuBackground.. */ Mix(c, w, 0.15), d, h, Mix(c, w, 0.15), hot, bar1, bar2,
				/* MenuSelected.. */ hot, h, hot, SystemColors.ControlDarkDark, c, h,
				/* StatusBarGrip.. */ d, bar2, Mix(c, d, 0.5), d, Mix(c, w, 0.5), hot, pressed, SystemColors.WindowFrame
			};
		}

		private static Color[] BuildClassic()
		{
			Color c = SystemColors.Control, w = SystemColors.Window, h = SystemColors.Highlight, d = SystemColors.ControlDark, t = SystemColors.ControlText, l = SystemColors.ControlLightLight;
			Color hot = Mix(h, w, 0.3), pressed = Mix(h, w, 0.5);
			return new Color[] {
				c, c, c, w, c, d, h,
				hot, hot, hot, hot, pressed, pressed,
				t, t, hot, pressed,
				c, c, SystemColors.ControlLight, d, c,
				t, h, w, d, SystemColors.ControlDarkDark,
				h, h, c, d, l, h,
				hot, hot, c, c, c, c,
				c, c, SystemColors.Menu, d, h, w, hot, c, c,
				hot, h, hot, SystemColors.ControlDarkDark, c, h,
				d, c, d, d, c, hot, pressed, SystemColors.WindowFrame
			};
		}

		private static Color[] BuildOlive()
		{
			Color border = Color.FromArgb(63, 93, 56), hot = Color.FromArgb(255, 238, 194), pressed = Color.FromArgb(254, 128, 62),
				check = Color.FromArgb(255, 192, 111), light = Color.FromArgb(255, 255, 237), dark = Color.FromArgb(181, 196, 143),
				back = Color.FromArgb(217, 217, 167), menu = Color.FromArgb(244, 244, 238);
			return new Color[] {
				pressed, check, back, light, Color.FromArgb(226, 231, 191), Color.FromArgb(96, 128, 88), border,
				check, check, light, hot, Color.FromArgb(254, 145, 78), pressed,
				Color.Black, Color.Black, check, pressed,
				Color.FromArgb(242, 240, 228), back, menu, Color.FromArgb(151, 160, 123), Color.FromArgb(183, 198, 145),
				Color.Black, Color.FromArgb(0, 0, 255), light, Color.FromArgb(96, 128, 88), Color.FromArgb(81, 94, 51),
				pressed, check, dark, Color.FromArgb(81, 94, 51), Color.White, border,
				check, hot, light, light, dark, dark,
				Color.FromArgb(176, 194, 140), light, menu, Color.FromArgb(197, 212, 159), hot, Color.FromArgb(250, 250, 244), hot, light, dark,
				hot, border, hot, Color.FromArgb(96, 128, 88), back, Color.FromArgb(117, 141, 94),
				Color.FromArgb(81, 94, 51), dark, Color.FromArgb(144, 153, 116), Color.FromArgb(96, 119, 107), back, hot, pressed, border
			};
		}
	}
}
