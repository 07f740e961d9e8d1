using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	/// <summary>
	/// Writes components in the binary form TReader reads: "TPF0", then per component its class and
	/// name, its properties (name + TValueType-tagged value) up to vaNull, its owned components up to vaNull.
	/// </summary>
	public class TWriter : TFiler
	{
		public TWriter(TStream Stream, int BufSize) : base(Stream, BufSize) { }

		public override void FlushBuffer() { }

		public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
		{
			if (!HasData || WriteData == null) return;
			WriteStr(Name);
			WriteData(this);
		}

		public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
		{
			if (!HasData || WriteData == null) return;
			WriteStr(Name);
			TMemoryStream data = new TMemoryStream();
			WriteData(data);
			WriteValue(TValueType.vaBinary);
			WriteBytes(BitConverter.GetBytes((int)data.Size));
			WriteBytes(data.Memory, (int)data.Size);
		}

		public void WriteDescendent(Component Root, Component AAncestor)
		{
			this.Root = Root;
			LookupRootComponent = Root;
			Ancestor = AAncestor;
			WriteBytes(new byte[] { (byte)'T', (byte)'P', (byte)'F', (byte)'0' });
			WriteComponent(Root);
		}

		public void WriteComponent(Component Component)
		{
			WriteStr(Component.GetType().FullName);
			WriteStr(TComponentHelper.get_Name(Component));
			WriteData(Component);
		}

		public void WriteData(Component Instance)
		{
			TComponentHelper.DefineProperties(Instance, this);
			WriteProperties(Instance);
			WriteListEnd();
			for (int i = 0; i < TComponentHelper.get_ComponentCount(Instance); i++)
				WriteComponent(TComponentHelper.get_Components(Instance, i));
			WriteListEnd();
		}

		/// <summary>Writes the public read/write properties the class itself adds (not those of the framework base classes) whose type is streamable.</summary>
		internal void WriteProperties(object Instance)
		{
			foreach (PropertyInfo p in Instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!TReader.IsStreamed(p)) continue;
				object value = p.GetValue(Instance, null);
				if (value == null) continue;
				WriteStr(p.Name);
				WriteValueOf(value);
			}
		}

		private void WriteValueOf(object Value)
		{
			if (Value is bool) WriteBoolean((bool)Value);
			else if (Value is Enum) WriteIdent(Value.ToString());
			else if (Value is string) WriteString((string)Value);
			else if (Value is double || Value is float) WriteDouble(Convert.ToDouble(Value));
			else if (Value is long) { WriteValue(TValueType.vaInt64); WriteBytes(BitConverter.GetBytes((long)Value)); }
			else if (Value is TCollection) WriteCollection((TCollection)Value);
			else WriteInteger(Convert.ToInt32(Value));
		}

		public void WriteCollection(TCollection Value)
		{
			WriteValue(TValueType.vaCollection);
			if (Value != null)
				for (int i = 0; i < Value.Count; i++)
				{
					WriteValue(TValueType.vaList);
					WriteProperties(Value[i]);
					WriteListEnd();
				}
			WriteListEnd();
		}

		public void WriteInteger(int Value)
		{
			if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue) { WriteValue(TValueType.vaInt8); WriteBytes(new[] { (byte)(sbyte)Value }); }
			else if (Value >= short.MinValue && Value <= short.MaxValue) { WriteValue(TValueType.vaInt16); WriteBytes(BitConverter.GetBytes((short)Value)); }
			else { WriteValue(TValueType.vaInt32); WriteBytes(BitConverter.GetBytes(Value)); }
		}

		public void WriteBoolean(bool Value) { WriteValue(Value ? TValueType.vaTrue : TValueType.vaFalse); }

		public void WriteIdent(string Ident) { WriteValue(TValueType.vaIdent); WriteStr(Ident); }

		public void WriteDouble(double Value) { WriteValue(TValueType.vaDouble); WriteBytes(BitConverter.GetBytes(Value)); }

		public void WriteString(string Value)
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes(Value);
			WriteValue(TValueType.vaUTF8String);
			WriteBytes(BitConverter.GetBytes(data.Length));
			WriteBytes(data);
		}

		/// <summary>A short name: one length byte and up to 255 UTF-8 bytes.</summary>
		public void WriteStr(string Value)
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes(Value ?? "");
			int n = System.Math.Min(data.Length, 255);
			WriteBytes(new[] { (byte)n });
			WriteBytes(data, n);
		}

		public void WriteListEnd() { WriteValue(TValueType.vaNull); }

		internal void WriteValue(TValueType Value) { WriteBytes(new[] { (byte)Value }); }

		private void WriteBytes(byte[] Data) { WriteBytes(Data, Data.Length); }

		private void WriteBytes(byte[] Data, int Count)
		{
			if (Count > 0 && Stream.Write(Data, 0, Count) != Count)
				throw new EWriteError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
		}
	}
}
