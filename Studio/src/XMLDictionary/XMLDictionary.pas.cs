/*
 * Saves a DataSet to a file as a compressed, binary-serialized DataSetSurrogate and reads it back,
 * and also compresses strings and C1TrueDBGrid layouts into byte arrays and expands them again.
 * The constructor fixes the file name used by SaveAsXML and LoadFromXML and the grid used by
 * SaveLayout and LoadLayout. Loading goes through a binder that accepts only a short list of type
 * names. DictionaryClass is a class reference whose Instantiate builds instances of
 * TXMLDictionary.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Windows;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Messages;
using Borland.Vcl.WinUtils;
using Borland.Vcl.Classes;
using C1.Win.C1TrueDBGrid;
using C1.C1Zip;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DataSetSurrogate;

namespace XMLDictionary
{
	public class TXMLDictionary
	{
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)] public class DictionaryClass : ClassReference
		{
			public static DictionaryClass Instance;
			public DictionaryClass() : base()
			{
				FInstanceTypeHandle = typeof(TXMLDictionary).TypeHandle;
			}
			/// <summary>
			/// Creates the single shared Instance and forces TXMLDictionary's static constructor to
			/// run, which in turn initializes Unit.
			/// </summary>
			static DictionaryClass()
			{
				Instance = new DictionaryClass();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLDictionary).TypeHandle);
			}
			public virtual Object Instantiate(String FileName, C1TrueDBGrid Grid)
			{
				return new TXMLDictionary(FileName, Grid);
			}
		}

		internal C1TrueDBGrid grid;
		public String FileName;

		public TXMLDictionary(String FileName, C1TrueDBGrid Grid)
		{
			this.FileName = FileName;
			this.grid = Grid;
		}
		/// <summary>
		/// StreamWriter buffers characters, so Flush must come before closing the zip stream or the
		/// tail of S would be missing from the compressed bytes. ToArray still works on a
		/// MemoryStream after it is closed.
		/// </summary>
		public byte[] CompressString(String S)
		{
			System.IO.MemoryStream StreamMem = new System.IO.MemoryStream();
			StreamWriter StreamW;
			C1ZStreamWriter StreamZ = new C1ZStreamWriter(StreamMem, CompressionLevelEnum.BestCompression);
			StreamW = new StreamWriter(StreamZ);
			StreamW.Write(S);
			StreamW.Flush();
			StreamZ.Close();
			return StreamMem.ToArray();
		}
		/// <summary>
		/// Reverses CompressString: the buffer must hold that zip format, and the whole
		/// decompressed text is returned at once.
		/// </summary>
		public String ExpandString(byte[] buffer)
		{
			MemoryStream StreamM = new MemoryStream(buffer);
			C1ZStreamReader StreamZ = new C1ZStreamReader(StreamM);
			StreamReader StreamR = new StreamReader(StreamZ);
			return StreamR.ReadToEnd();
		}
		/// <summary>
		/// A dictionary file is read back only into the surrogate and the plain values that it
		/// holds; any other type that the file names is refused before it is built.
		/// </summary>
		class SurrogateBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Only exact full names pass. "[]" is stripped before the lookup, so "System.Object[]"
			/// matches "System.Object" and is resolved from the core library as the array type. Any
			/// other name throws SerializationException carrying that name.
			/// </summary>
			public override Type BindToType(String assemblyName, String typeName)
			{
				if (typeName == typeof(DataSetSurrogate.DataSetSurrogate).FullName)
					return typeof(DataSetSurrogate.DataSetSurrogate);
				if (Array.IndexOf(new String[] { "System.UnitySerializationHolder", "System.Type", "System.Object" }, typeName.Replace("[]", "")) >= 0)
					return typeof(Object).Assembly.GetType(typeName);
				throw new System.Runtime.Serialization.SerializationException(typeName);
			}
		}
		/// <summary>
		/// The file opens read-only with read sharing, so other readers are not blocked. The file
		/// stream is closed before conversion, because the surrogate is already fully in memory by
		/// then.
		/// </summary>
		public DataSet LoadFromXML()
		{
			FileStream Str;
			C1ZStreamReader StreamZ;
			BinaryFormatter Binary = new BinaryFormatter();
			Binary.Binder = new SurrogateBinder();
			Str = new FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read,
				System.IO.FileShare.Read);
			StreamZ = new C1ZStreamReader(Str);
			DataSetSurrogate.DataSetSurrogate DSS = Binary.Deserialize(StreamZ) as DataSetSurrogate.DataSetSurrogate;
			Str.Close();
			return DSS.ConvertToDataSet();
		}
		/// <summary>
		/// Expects bytes produced by SaveLayout, since the grid reads its layout through the
		/// decompressing stream.
		/// </summary>
		public void LoadLayout(byte[] Buffer)
		{
			MemoryStream StreamM = new MemoryStream(Buffer);
			C1ZStreamReader StreamZ = new C1ZStreamReader(StreamM);
			grid.LoadLayout(StreamZ);
		}
		/// <summary>
		/// FileMode.Create truncates an existing file. BestSpeed is used here, while strings and
		/// layouts use BestCompression.
		/// </summary>
		public void SaveAsXML(DataSet DS)
		{
			FileStream Str;
			C1ZStreamWriter StreamZ;
			BinaryFormatter Binary = new BinaryFormatter();
			Str = new FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write,
				System.IO.FileShare.None);
			DataSetSurrogate.DataSetSurrogate DSS = new DataSetSurrogate.DataSetSurrogate(DS);
			StreamZ = new C1ZStreamWriter(Str, CompressionLevelEnum.BestSpeed);
			Binary.Serialize(StreamZ, DSS);
			// The zip stream is closed before the file stream so the compressed tail is written
			// into the file.
			StreamZ.Close();
			Str.Close();
		}
		public byte[] SaveLayout()
		{
			byte[] Result;
			System.IO.MemoryStream StreamM = new System.IO.MemoryStream();
			C1ZStreamWriter StreamZ = new C1ZStreamWriter(StreamM, CompressionLevelEnum.BestCompression);
			grid.SaveLayout(StreamZ);
			StreamZ.Close();
			// The bytes are copied out before the streams are freed. FreeAndNil works on an object
			// reference, so each stream goes through TempObject and comes back as null.
			Result = StreamM.ToArray();
			object TempObject;
			TempObject = StreamM as Object;
			Borland.Vcl.SysUtils.Unit.FreeAndNil(ref TempObject);
			StreamM = TempObject as System.IO.MemoryStream;
			TempObject = StreamZ as Object;
			Borland.Vcl.SysUtils.Unit.FreeAndNil(ref TempObject);
			StreamZ = TempObject as C1ZStreamWriter;
			return Result;
		}
		/// <summary>
		/// These members forward to TObjectHelper to supply the TObject-style methods. The static
		/// ones take a DictionaryClass in place of a class reference.
		/// </summary>
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static string ClassName(DictionaryClass Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(DictionaryClass Self, [InAttribute] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(DictionaryClass Self) { return TObjectHelper.ClassParent(Self); }
		public static System.Type ClassInfo(DictionaryClass Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(DictionaryClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(DictionaryClass Self, [InAttribute] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(DictionaryClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([InAttribute] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
		static TXMLDictionary()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
