using System;
using System.Drawing;
using System.Reflection;
using Microsoft.Win32;

namespace DALMEMEX.Library
{
	/// <summary>
	/// Stores the public fields of an object as values of a registry key and reads them back.
	/// </summary>
	public sealed class Settings
	{
		private Settings() {}

		public static void Save(object obj, RegistryKey key)
		{
			foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(obj);
				if (v is int)
					key.SetValue(f.Name, v, RegistryValueKind.DWord);
				else if (v is Point)
					key.SetValue(f.Name, ((Point) v).X + "," + ((Point) v).Y);
				else if (v != null)
					key.SetValue(f.Name, v.ToString());
			}
		}

		public static void Read(object obj, RegistryKey key)
		{
			foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object raw = key.GetValue(f.Name);
				if (raw == null)
					continue;
				string s = raw.ToString();
				Type t = f.FieldType;
				if (t == typeof(Point))
				{
					string[] xy = s.Split(',');
					f.SetValue(obj, new Point(int.Parse(xy[0]), int.Parse(xy[1])));
				}
				else if (t.IsEnum)
					f.SetValue(obj, Enum.Parse(t, s));
				else
					f.SetValue(obj, Convert.ChangeType(s, t));
			}
		}
	}
}
