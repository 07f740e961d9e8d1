using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	/// <summary>Reads components in the binary form TWriter writes.</summary>
	public class TReader : TFiler
	{
		private string FPropName = "";

		public TReader(TStream Stream, int BufSize) : base(Stream, BufSize) { }

		public override void FlushBuffer() { }

		/// <summary>Runs ReadData when Name is the property being read, which marks it as handled.</summary>
		public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
		{
			if (ReadData == null || !string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase)) return;
			ReadData(this);
			FPropName = "";
		}

		public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
		{
			if (ReadData == null || !string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase)) return;
			CheckValue(TValueType.vaBinary);
			int size = BitConverter.ToInt32(ReadBytes(4), 0);
			TMemoryStream data = new TMemoryStream();
			data.Write(ReadBytes(size), 0, size);
			data.Position = 0;
			ReadData(data);
			FPropName = "";
		}

		public Component ReadRootComponent(Component Root)
		{
			byte[] sig = ReadBytes(4);
			if (sig[0] != 'T' || sig[1] != 'P' || sig[2] != 'F' || sig[3] != '0')
				throw new EInvalidImage(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidImage"));
			string className = ReadStr(), name = ReadStr();
			if (Root == null) Root = (Component)Activator.CreateInstance(FindType(className));
			this.Root = Root;
			LookupRootComponent = Root;
			TComponentHelper.set_Name(Root, name);
			ReadData(Root);
			return Root;
		}

		public void ReadData(Component Instance)
		{
			while (!EndOfList()) ReadProperty(Instance);
			ReadListEnd();
			while (!EndOfList())
			{
				string className = ReadStr(), name = ReadStr();
				Component child = TComponentHelper.FindComponent(Instance, name);
				if (child == null)
				{
					child = (Component)Activator.CreateInstance(FindType(className));
					TComponentHelper.InsertComponent(Instance, child);
					TComponentHelper.set_Name(child, name);
				}
				ReadData(child);
			}
			ReadListEnd();
		}

		internal void ReadProperty(object Instance)
		{
			FPropName = ReadStr();
			string name = FPropName;
			if (Instance is Component) TComponentHelper.DefineProperties((Component)Instance, this);
			if (FPropName == "") return;
			FPropName = "";
			PropertyInfo p = Instance.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (p == null || !IsStreamed(p))
				throw EStreamError.CreateFmt(EReadError.EReadErrorClassInfo.Instance5, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SUnknownProperty"), new object[] { name });
			if (NextValue() == TValueType.vaCollection) { ReadCollection((TCollection)p.GetValue(Instance, null)); return; }
			object value;
			switch (NextValue())
			{
				case TValueType.vaIdent: value = Enum.Parse(p.PropertyType, ReadIdent()); break;
				case TValueType.vaTrue:
				case TValueType.vaFalse: value = ReadBoolean(); break;
				case TValueType.vaUTF8String: value = ReadString(); break;
				case TValueType.vaDouble: value = ReadDouble(); break;
				case TValueType.vaInt64: ReadValue(); value = BitConverter.ToInt64(ReadBytes(8), 0); break;
				default: value = ReadInteger(); break;
			}
			p.SetValue(Instance, p.PropertyType.IsEnum || p.PropertyType == typeof(string) ? value : Convert.ChangeType(value, p.PropertyType), null);
		}

		public void ReadCollection(TCollection Collection)
		{
			CheckValue(TValueType.vaCollection);
			Collection.Clear();
			while (!EndOfList())
			{
				CheckValue(TValueType.vaList);
				TCollectionItem item = Collection.Add();
				while (!EndOfList()) ReadProperty(item);
				ReadListEnd();
			}
			ReadListEnd();
		}

		public int ReadInteger()
		{
			switch (ReadValue())
			{
				case TValueType.vaInt8: return (sbyte)ReadBytes(1)[0];
				case TValueType.vaInt16: return BitConverter.ToInt16(ReadBytes(2), 0);
				case TValueType.vaInt32: return BitConverter.ToInt32(ReadBytes(4), 0);
			}
			throw new EReadError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidPropertyValue"));
		}

		public bool ReadBoolean() { return ReadValue() == TValueType.vaTrue; }

		public string ReadIdent() { CheckValue(TValueType.vaIdent); return ReadStr(); }

		public double ReadDouble() { CheckValue(TValueType.vaDouble); return BitConverter.ToDouble(ReadBytes(8), 0); }

		public string ReadString()
		{
			CheckValue(TValueType.vaUTF8String);
			int n = BitConverter.ToInt32(ReadBytes(4), 0);
			return System.Text.Encoding.UTF8.GetString(ReadBytes(n));
		}

		public string ReadStr() { return System.Text.Encoding.UTF8.GetString(ReadBytes(ReadBytes(1)[0])); }

		public bool EndOfList() { return NextValue() == TValueType.vaNull; }

		public void ReadListEnd() { CheckValue(TValueType.vaNull); }

		public TValueType NextValue()
		{
			TValueType v = ReadValue();
			Stream.Seek(-1, TSeekOrigin.soCurrent);
			return v;
		}

		public TValueType ReadValue() { return (TValueType)ReadBytes(1)[0]; }

		private void CheckValue(TValueType Value)
		{
			if (ReadValue() != Value)
				throw new EReadError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidPropertyValue"));
		}

		private byte[] ReadBytes(int Count)
		{
			byte[] data = new byte[Count];
			if (Count > 0 && Stream.Read(ref data, 0, Count) != Count)
				throw new EReadError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
			return data;
		}

		private static Type FindType(string FullName)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(FullName);
				if (t != null) return t;
			}
			throw EStreamError.CreateFmt(EClassNotFound.EClassNotFoundClass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SClassNotFound"), new object[] { FullName });
		}

		/// <summary>The properties TWriter writes: public, read/write, not indexed, browsable, added below the framework base classes, of a streamable type.</summary>
		internal static bool IsStreamed(PropertyInfo p)
		{
			Type t = p.PropertyType, d = p.DeclaringType;
			if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0) return false;
			if (d == typeof(Component) || d == typeof(MarshalByRefObject) || d == typeof(object) || d.Assembly == typeof(Component).Assembly) return false;
			BrowsableAttribute b = (BrowsableAttribute)Attribute.GetCustomAttribute(p, typeof(BrowsableAttribute));
			if (b != null && !b.Browsable) return false;
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(TCollection).IsAssignableFrom(t);
		}
	}
}
