/*
 * Holds the static runtime state for a Delphi-style object model: month-length tables, a random
 * seed, a default instance, hook delegates and a cache that maps CLR types to their ClassReference
 * metaclass objects. The static constructor fills the tables and then calls InitSystem. The entry
 * class forces that constructor to run before Main. GetMetaFromObject and GetMetaFromHandle
 * resolve metaclasses and memoize them, walking up base types when a type has no metaclass of its
 * own. StringLength and CompareStrings treat null strings as empty and compare ordinally. Main
 * opens a fixed web page.
 */
namespace Borland.Delphi.System
{
	public sealed partial class Unit
	{
		public static global::System.Text.Encoding AnsiEncoding;
		/// <summary>
		/// Index 0 holds the day counts for a common year and index 1 those for a leap year; each
		/// row has twelve entries, starting with January.
		/// </summary>
		public static readonly ushort[][] MonthDays;
		public static int RandSeed;
		public static object DefaultInstance;
		/// <summary>
		/// Each thread gets its own slot, and nothing here assigns it, so it reads null until code
		/// on that thread sets it.
		/// </summary>
		[global::System.ThreadStaticAttribute]
		public static object ThreadInstance;
		public static TVCLFreeNotify VCLFreeNotify;
		public static TVCLGetClassName VCLGetClassName;
		public static bool TraditionalClassNames;
		public static IProxySystemSupport ProxySystemSupport;
		/// <summary>
		/// Set by InitSystem to whichever thread runs it.
		/// </summary>
		internal static global::System.Threading.Thread LMainThread;
		internal static int LastRandSeed;
		/// <summary>
		/// Metaclass cache keyed by RuntimeTypeHandle; InitMetaTypeMap creates it lazily, so code
		/// that reads it must call that method first.
		/// </summary>
		internal static global::System.Collections.Hashtable MetaTypeMap;
		internal static global::System.Collections.Hashtable MethodMaps;
		internal static _FinalizeHandler OnProcessExit;
		private sealed class UnitTypes
		{
			private object TObject;
			private global::System.Attribute TCustomAttribute;
			private global::System.Exception Exception;
			private TClassHelperBase TClassHelperBase;
			private MessageMethodAttribute MessageMethodAttribute;
			private TUnitNameAttribute TUnitNameAttribute;
			private TMethodAttribute TMethodAttribute;
			private TClassHelperAttribute TClassHelperAttribute;
			private IFreeNotify IFreeNotify;
			private global::System.Reflection.MemberInfo TMethodCode;
			private TObjectHelper TObjectHelper;
			private object TInterfacedObject;
			private TAliasTypeBase TAliasTypeBase;
			private TAliasTypeAttribute TAliasTypeAttribute;
			private ushort[] TDayTable;
			private TVCLFreeNotify TVCLFreeNotify;
			private TVCLGetClassName TVCLGetClassName;
			private IProxySystemSupport IProxySystemSupport;
		}
		static Unit()
		{
			ushort[][] monthDays = new ushort[2][];
			monthDays[0] = new ushort[12] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
			monthDays[1] = new ushort[12] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
			MonthDays = monthDays;
			RandSeed = 0;
			TraditionalClassNames = false;
			ProxySystemSupport = null;
			LastRandSeed = -1;
			InitSystem();
		}
		internal static void InitMetaTypeMap()
		{
			if (MetaTypeMap == null)
			{
				MetaTypeMap = new global::System.Collections.Hashtable();
			}
		}
		/// <summary>
		/// Looks in the cache first; on a miss it resolves the metaclass and stores it, so each
		/// type handle is resolved once.
		/// </summary>
		public static ClassReference GetMetaFromHandle(global::System.RuntimeTypeHandle ATypeHandle)
		{
			InitMetaTypeMap();
			global::System.Type type;
			ClassReference meta = MetaTypeMap[ATypeHandle] as ClassReference;
			if (meta == null)
			{
				global::System.Type typeFromHandle = global::System.Type.GetTypeFromHandle(ATypeHandle);
				type = typeFromHandle;
				if (!type.IsSubclassOf(typeof(ClassReference)))
				{
					// A metaclass is a nested type named "@Meta" plus the type's simple name; a
					// type that is itself a ClassReference subclass is used directly.
					type = type.GetNestedType(string.Concat("@Meta", type.Name), global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public);
				}
				if (type != null)
				{
					// The metaclass exposes its singleton through a static field named
					// "@Instance".
					meta = type.GetField("@Instance").GetValue(null) as ClassReference;
				}
				else
				{
					// With no metaclass of its own, the type reuses its nearest ancestor's
					// metaclass type: if B derives from A and only A has one, B gets a new
					// instance of A's metaclass, retargeted to B through SetInstanceType.
					type = typeFromHandle.BaseType;
					if (type != null)
					{
						ClassReference baseMeta = GetMetaFromHandle(type.TypeHandle);
						type = baseMeta.GetType();
						if (type.IsSubclassOf(typeof(ClassReference)))
						{
							global::System.Reflection.ConstructorInfo constructor = type.GetConstructor(global::System.Type.EmptyTypes);
							if (constructor != null)
							{
								meta = constructor.Invoke(null) as ClassReference;
								meta.SetInstanceType(ATypeHandle);
							}
						}
					}
					// Reached when there is no base type, when the ancestor's metaclass is plain
					// ClassReference, or when that metaclass has no parameterless constructor.
					if (meta == null)
					{
						meta = new ClassReference(ATypeHandle);
					}
				}
				// Add throws if the handle is already present; the recursion above has already
				// cached the base types.
				MetaTypeMap.Add(ATypeHandle, meta);
			}
			return meta;
		}
		public static ClassReference GetMetaFromObject(object Obj)
		{
			ClassReference result;
			if (Obj == null)
			{
				result = null;
			}
			else if (Obj is ClassReference)
			{
				result = Obj as ClassReference;
			}
			else
			{
				ClassReference meta = GetMetaFromHandle(global::System.Type.GetTypeHandle(Obj));
				result = meta;
			}
			return result;
		}
		internal static int GetMessageID(object Obj)
		{
			// Takes the first public field that GetFields returns and unboxes it, so that field
			// must hold an int or the cast throws.
			global::System.Reflection.FieldInfo fieldInfo = Obj.GetType().GetFields()[0];
			int result = (int)fieldInfo.GetValue(Obj);
			return result;
		}
		/// <summary>
		/// Returns 0 for null as well as for an empty string.
		/// </summary>
		public static int StringLength([global::System.Runtime.InteropServices.In] string Dest)
		{
			int length = 0;
			if (Dest != null)
			{
				length = Dest?.Length ?? 0;
			}
			return length;
		}
		public static int CompareStrings([global::System.Runtime.InteropServices.In] string L, [global::System.Runtime.InteropServices.In] string R)
		{
			int i;
			char leftChar;
			char rightChar;
			int leftLength = StringLength(L);
			int result;
			int rightLength = StringLength(R);
			// The counter is 1-based, hence the i - 1 indexing; null strings have length 0, so
			// they compare as empty.
			for (i = 1; i <= leftLength && i <= rightLength; i++)
			{
				leftChar = L[i - 1];
				rightChar = R[i - 1];
				if (leftChar == rightChar)
				{
					continue;
				}
				// Compares UTF-16 code units by number, with no culture or case rules.
				if ((uint)leftChar < (uint)rightChar)
				{
					result = -1;
					return result;
				}
				result = 1;
				return result;
			}
			// After a shared prefix the longer string sorts higher: comparing "ab" with "abc" ends
			// the loop at i = 3, which exceeds only the left length, giving -1.
			result = ((i <= leftLength) ? 1 : ((i <= rightLength) ? (-1) : 0));
			return result;
		}
		public static void InitSystem()
		{
			DefaultInstance = new RootObject();
			AnsiEncoding = global::System.Text.Encoding.Default;
			LMainThread = global::System.Threading.Thread.CurrentThread;
		}
	}
}
namespace UninstallSurvey.Units
{
	public sealed class UninstallSurvey
	{
		[global::System.STAThreadAttribute]
		public static void Main()
		{
			// Off Windows the page goes to the desktop's URL opener itself: Mono's shell execute does not hand URLs on.
			if (global::System.Environment.OSVersion.Platform == global::System.PlatformID.Win32NT)
				global::System.Diagnostics.Process.Start("http://www.survey-vendor.example/uninstall-survey/");
			else
				global::System.Diagnostics.Process.Start("xdg-open", "http://www.survey-vendor.example/uninstall-survey/");
		}
		static UninstallSurvey()
		{
			// Runs Unit's static constructor now, on the thread starting the program, so that
			// InitSystem records this thread as LMainThread before Main runs.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.System.Unit).TypeHandle);
		}
	}
}
