/*
 * Defines exception classes for list, stream and filer errors, a class registry that maps class
 * names and aliases to class references, an adapter that exposes a sort-compare delegate as an
 * IComparer, and a list guarded by a monitor for use across threads. Each Delphi-style class is
 * paired with a nested metaclass that derives from ClassReference, records the instance type's
 * handle, keeps a singleton in a static field and builds instances through virtual CreateInstance
 * overloads. The registry (ClassRegistry2) resolves names through ClassEntry objects. A ClassEntry
 * raises EFilerError when a name is bound twice. The type and unit static constructors force one
 * another, so the unit is initialised before any of these types is first used.
 */
namespace Borland.Vcl.Classes 
{
	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using Borland.Vcl.SysUtils;
	using Borland.Vcl.RTLConsts;
	
	/// <summary>
	/// Exception raised for list errors. Its static members take an EListErrorClass as Self and
	/// forward to ExceptionHelper or TObjectHelper, which lets Delphi class-method calls work
	/// against the metaclass rather than an instance.
	/// </summary>
	public class EListError : Exception
	{
		/// <summary>
		/// Msg is a format pattern and Args fill its placeholders. Self picks the metaclass that
		/// ExceptionHelper is given, so the same call can serve EListError descendants.
		/// </summary>
		public static Exception CreateFmt(EListErrorClass Self, [In] string Msg, [In] params object[] Args)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		public static Exception CreateHelp(EListErrorClass Self, [In] string Msg, int AHelpContext)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		public static Exception CreateFmtHelp(EListErrorClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		public int HResult()
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.HResult(this);
		}
		
		public void Free()
		{
			Borland.Delphi.System.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.System.TClass))]
		public Borland.Delphi.System.ClassReference ClassType()
		{
			return Borland.Delphi.System.TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(EListErrorClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(EListErrorClass Self, [In] string Name)
		{
			return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.System.TClass))]
		public static Borland.Delphi.System.ClassReference ClassParent(EListErrorClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(EListErrorClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(EListErrorClass Self, Borland.Delphi.System.ClassReference AClass)
		{
			return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(EListErrorClass Self, [In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(EListErrorClass Self, MemberInfo ACode)
		{
			return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Running the unit's class constructor first ensures that its static initialisation has
		/// happened before any EListError is used.
		/// </summary>
		static EListError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EListError() : base()
		{
		}
		
		public EListError(string message) : base(message)
		{
		}
		
		public EListError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		/// <summary>
		/// Metaclass for EListError. FInstanceTypeHandle ties it to the instance type, and Instance
		/// holds the one object that callers pass as Self.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class EListErrorClass : Borland.Delphi.System.ClassReference
		{
			public static EListErrorClass Instance;
			
			public EListErrorClass() : base()
			{
				FInstanceTypeHandle = typeof(EListError).TypeHandle;
			}
			
			/// <summary>
			/// Instance is assigned before EListError's static constructor is forced, so that
			/// constructor chain can already see a non-null metaclass.
			/// </summary>
			static EListErrorClass()
			{
				Instance = new EListErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EListError).TypeHandle);
			}
			
			/// <summary>
			/// Virtual factory overloads that mirror the three exception constructors, so code
			/// holding only the metaclass can create an exception of the matching type.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new EListError();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EListError(message);
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EListError(message, innerException);
			}
		}
	}
}

/// <summary>
/// Adapts a TListSortCompare delegate to System.Collections.IComparer so that list sorting can go
/// through .NET comparer-based APIs.
/// </summary>
internal class SortComparer : System.Collections.IComparer
{
	internal Borland.Vcl.Classes.TListSortCompare compare;
	
	/// <summary>
	/// Returns exactly what the wrapped delegate returns, so the sign convention (negative, zero,
	/// positive) is the delegate's own.
	/// </summary>
	public int Compare(object O1, object O2)
	{
		return compare(O1, O2);
	}
	
	public SortComparer(Borland.Vcl.Classes.TListSortCompare Compare) : base()
	{
		compare = Compare;
	}
	
	public void Dispose()
	{
		Borland.Delphi.System.TObjectHelper.Free(this);
	}
	
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
	public Borland.Delphi.System.ClassReference GetClassType()
	{
		return Borland.Delphi.System.TObjectHelper.ClassType(this);
	}
	
	public static string GetClassName(SortComparerClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassName(self);
	}
	
	public static bool IsClassNamed(SortComparerClass self, [System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs(self, name);
	}
	
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
	public static Borland.Delphi.System.ClassReference GetClassParent(SortComparerClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassParent(self);
	}
	
	public static System.Type GetClassInfo(SortComparerClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo(self);
	}
	
	public static bool InheritsFromClass(SortComparerClass self, Borland.Delphi.System.ClassReference aClass)
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom(self, aClass);
	}
	
	public static System.Reflection.MemberInfo GetMethodAddress(SortComparerClass self, [System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress(self, name);
	}
	
	public static string GetMethodName(SortComparerClass self, System.Reflection.MemberInfo code)
	{
		return Borland.Delphi.System.TObjectHelper.MethodName(self, code);
	}
	
	public object GetFieldAddress([System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.FieldAddress(this, name);
	}
	
	public void DispatchMessage(ref object message)
	{
		Borland.Delphi.System.TObjectHelper.Dispatch(this, ref message);
	}
	
	static SortComparer()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
	}

	/// <summary>
	/// Metaclass for SortComparer. Its only factory takes the compare delegate that the new
	/// comparer will wrap.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
	protected internal class SortComparerClass : Borland.Delphi.System.ClassReference
	{
		public static SortComparerClass Instance;
		
		public SortComparerClass() : base()
		{
			FInstanceTypeHandle = typeof(SortComparer).TypeHandle;
		}
		
		static SortComparerClass()
		{
			Instance = new SortComparerClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SortComparer).TypeHandle);
		}
		
		public virtual object CreateInstance(Borland.Vcl.Classes.TListSortCompare Compare)
		{
			return new SortComparer(Compare);
		}
	}
}


namespace Borland.Vcl.Classes
{
	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	
	
	
	/// <summary>
	/// Alias tag for a persistent-class reference. The TAliasType attributes across the registry
	/// name this type on ClassReference parameters and results.
	/// </summary>
	public class TPersistentClass : TAliasTypeBase
	{
		public TPersistentClass() : base()
		{
		}
		
		/// <summary>
		/// Reports ClassReference as the real type behind the alias, which matches the declared
		/// type of every parameter that carries this tag.
		/// </summary>
		public Type GetOriginalType()
		{
			return typeof(ClassReference);
		}
	}
}

/// <summary>
/// Registry for one family of classes. classList holds the root classes the registry accepts,
/// classesByName resolves class names and aliases to ClassEntry objects, and aliasesByName records
/// which of those keys are aliases so they can be dropped together with their class.
/// </summary>
internal class ClassRegistry2
{
	/// <summary>
	/// Keys are class names or aliases, compared without regard to case. Values are ClassEntry
	/// objects, and an alias key shares the entry of its class.
	/// </summary>
	internal System.Collections.Hashtable classesByName;
	/// <summary>
	/// Holds only the alias keys, each mapped to the same ClassEntry stored under that alias in
	/// classesByName. UnregisterClass uses it to find the aliases that belong to a class.
	/// </summary>
	internal System.Collections.Hashtable aliasesByName;
	/// <summary>
	/// Root classes of this registry. The constructor seeds it with one class and AddClass appends
	/// more. ContainsClass and FindNearestAncestor walk it in order.
	/// </summary>
	internal Borland.Vcl.Classes.TList classList;
	/// <summary>
	/// Read and written only through get_IsLocked and set_IsLocked. No method in this class
	/// consults it.
	/// </summary>
	internal bool lockedFlag;
	/// <summary>
	/// Returns the most derived root in classList that aClass inherits from, or null if none
	/// matches. Example: with the list [A, B], where B derives from A and aClass derives from B, A
	/// becomes nearest first and is then replaced by B, because B inherits from A.
	/// </summary>
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))]
	internal Borland.Delphi.System.ClassReference FindNearestAncestor([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		Borland.Delphi.System.ClassReference candidate;
		Borland.Delphi.System.ClassReference nearest = null;
		for (int index = 0; index < classList.Count; index++)
		{
			// classList stores class references as objects, so each entry is turned back into its
			// metaclass before it is tested.
			candidate = Borland.Delphi.System.Unit.GetMetaFromObject(classList[index]);
			if (Borland.Delphi.System.TObjectHelper.InheritsFrom(aClass, candidate))
			{
				// A later match replaces the current one only when it is a descendant of that
				// match, so list order does not decide the winner among related roots.
				if (nearest == null || Borland.Delphi.System.TObjectHelper.InheritsFrom(candidate, nearest))
				{
					nearest = candidate;
				}
			}
		}
		return nearest;
	}
	/// <summary>
	/// Starts the registry with AClass as its first root. Both tables use case-insensitive hashing
	/// and comparison, so names such as "TFoo" and "tfoo" refer to the same key.
	/// </summary>
	public ClassRegistry2([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference AClass) : base()
	{
		classesByName = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
		aliasesByName = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
		classList = new Borland.Vcl.Classes.TList();
		classList.Add(AClass);
	}
	
	/// <summary>
	/// Chooses which of two registries, either of which may be null, has the closer root ancestor
	/// for aClass. Returns null when neither registry has a root that aClass inherits from.
	/// </summary>
	public static ClassRegistry2 PickNearestRegistry(ClassRegistryClass self, ClassRegistry2 first, ClassRegistry2 second, [Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		Borland.Delphi.System.ClassReference secondAncestor;
		Borland.Delphi.System.ClassReference firstAncestor;
		if (first != null)
		{
			firstAncestor = first.FindNearestAncestor(aClass);
		}
		else
		{
			firstAncestor = null;
		}
		if (second != null)
		{
			secondAncestor = second.FindNearestAncestor(aClass);
		}
		else
		{
			secondAncestor = null;
		}
		// When only one registry has a matching root, that registry wins whatever its ancestor's
		// depth.
		if (firstAncestor == null)
		{
			if (secondAncestor == null)
			{
				return null;
			}
			else
			{
				return second;
			}
		}
		else
		{
			if (secondAncestor == null)
			{
				return first;
			}
			else
			{
				// When both match, first wins if its ancestor inherits from second's ancestor,
				// that is, if first's is at least as specific. Otherwise, including when the two
				// ancestors are unrelated, second is returned.
				if (Borland.Delphi.System.TObjectHelper.InheritsFrom(firstAncestor, secondAncestor))
				{
					return first;
				}
				else
				{
					return second;
				}
			}
		}
	}
	
	/// <summary>
	/// Appends another root without checking for duplicates or for ancestry, so the same class can
	/// appear more than once in classList.
	/// </summary>
	public void AddClass([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		classList.Add(aClass);
	}
	
	/// <summary>
	/// Looks up a class name or an alias. Returns null for unknown keys, and also when the entry
	/// yields no class reference, in which case the key is removed from classesByName so later
	/// lookups miss it directly.
	/// </summary>
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))]
	public Borland.Delphi.System.ClassReference FindClassByName([System.Runtime.InteropServices.In] string name)
	{
		ClassEntry entry = classesByName[name] as ClassEntry;
		Borland.Delphi.System.ClassReference result;
		if (entry != null)
		{
			result = entry.GetClassRef();
			// Only classesByName is pruned here. If name was an alias, its key stays in
			// aliasesByName.
			if (result == null)
			{
				classesByName.Remove(name);
			}
		}
		else
		{
			result = null;
		}
		return result;
	}
	
	/// <summary>
	/// Calls proc once for every entry in classesByName that yields a class reference. A class
	/// registered under aliases is reported once per key. proc must not register or unregister
	/// classes, because changing a Hashtable while enumerating it makes MoveNext throw.
	/// </summary>
	public void ForEachClass(Borland.Vcl.Classes.TGetClass proc)
	{
		if (classesByName.Count > 0)
		{
			Borland.Delphi.System.ClassReference classRef;
			ClassEntry entry;
			System.Collections.IEnumerator enumerator = classesByName.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				entry = enumerator.Current as ClassEntry;
				classRef = entry.GetClassRef();
				// Entries whose class reference resolves to null are skipped rather than passed to
				// proc.
				if (classRef != null)
				{
					proc.Invoke(classRef);
				}
			}
		}
	}
	
	/// <summary>
	/// True when aClass inherits from any root in classList. This is an ancestry test and has
	/// nothing to do with whether aClass is registered by name.
	/// </summary>
	public bool ContainsClass([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		for (int index = 0; index < classList.Count; index++)
		{
			if (Borland.Delphi.System.TObjectHelper.InheritsFrom(aClass, Borland.Delphi.System.Unit.GetMetaFromObject(classList[index])))
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Registers aClass under its class name. A new name gets a fresh ClassEntry. An existing
	/// name's entry is reused, and SetClassRef raises the duplicate-class error if that entry still
	/// holds a reference, even one to the same class.
	/// </summary>
	public void RegisterClass([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		ClassEntry entry;
		// The key is the class name alone, so two classes with names that differ only in case
		// compete for one entry.
		string className = Borland.Delphi.System.TObjectHelper.ClassName(aClass);
		entry = classesByName[className] as ClassEntry;
		if (entry == null)
		{
			classesByName[className] = new ClassEntry(aClass);
		}
		else
		{
			entry.SetClassRef(aClass);
		}
	}
	
	/// <summary>
	/// Clears the class's entry, removes its name and every alias that points to that entry, and
	/// finally drops aClass from classList if it is there. Removal from classList happens even when
	/// no entry was found by name.
	/// </summary>
	public void UnregisterClass([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		int index;
		ClassEntry entry = classesByName[Borland.Delphi.System.TObjectHelper.ClassName(aClass)] as ClassEntry;
		string[] aliases;
		if (entry != null)
		{
			// Nulling the entry first means that any reference to it still held elsewhere no
			// longer reports the class.
			entry.SetClassRef(null);
			classesByName.Remove(Borland.Delphi.System.TObjectHelper.ClassName(aClass));
			if (aliasesByName.Count > 0)
			{
				// The alias keys are copied into an array before the loop, because removing
				// entries from a Hashtable while walking its Keys collection would make the
				// enumerator throw.
				aliases = new string[aliasesByName.Count];
				aliasesByName.Keys.CopyTo(aliases, 0);
				for (index = 0; index < aliases.Length; index++)
				{
					// ClassEntry does not override Equals, so this matches by reference and
					// selects only the aliases that share this exact entry.
					if (object.Equals(aliasesByName[aliases[index]], entry))
					{
						classesByName.Remove(aliases[index]);
						aliasesByName.Remove(aliases[index]);
					}
				}
			}
		}
		// IndexOf uses the class reference itself, so only a root identical to aClass is removed,
		// not its ancestors or descendants.
		index = classList.IndexOf(aClass);
		if (index != - 1)
		{
			classList.Delete(index);
		}
	}
	
	/// <summary>
	/// Registers the class first, which can raise the duplicate-class error, and then binds alias
	/// to the same ClassEntry. Reusing an existing alias name overwrites it silently.
	/// </summary>
	public void RegisterAlias([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass, [System.Runtime.InteropServices.In] string alias)
	{
		RegisterClass(aClass);
		ClassEntry entry = classesByName[Borland.Delphi.System.TObjectHelper.ClassName(aClass)] as ClassEntry;
		if (entry != null)
		{
			// The alias goes into both tables: classesByName so lookups resolve it, aliasesByName
			// so UnregisterClass can later remove it.
			classesByName[alias] = entry;
			aliasesByName[alias] = entry;
		}
	}
	
	/// <summary>
	/// Checks only the class's own name, case-insensitively. Aliases are not consulted and the
	/// entry's reference is not resolved.
	/// </summary>
	public bool IsRegistered([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		return classesByName.Contains(Borland.Delphi.System.TObjectHelper.ClassName(aClass));
	}
	
	/// <summary>
	/// Accessor pair for lockedFlag, written as explicit get_/set_ methods instead of a property.
	/// </summary>
	public bool get_IsLocked()
	{
		return lockedFlag;
	}
	
	public void set_IsLocked(bool value)
	{
		lockedFlag = value;
	}
	
	public void Dispose()
	{
		Borland.Delphi.System.TObjectHelper.Free(this);
	}
	
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
	public Borland.Delphi.System.ClassReference GetClassType()
	{
		return Borland.Delphi.System.TObjectHelper.ClassType(this);
	}
	
	public static string GetClassName(ClassRegistryClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassName(self);
	}
	
	public static bool IsClassNamed(ClassRegistryClass self, [System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs(self, name);
	}
	
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
	public static Borland.Delphi.System.ClassReference GetClassParent(ClassRegistryClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassParent(self);
	}
	
	public static System.Type GetClassInfo(ClassRegistryClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo(self);
	}
	
	public static bool InheritsFromClass(ClassRegistryClass self, Borland.Delphi.System.ClassReference aClass)
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom(self, aClass);
	}
	
	public static System.Reflection.MemberInfo GetMethodAddress(ClassRegistryClass self, [System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress(self, name);
	}
	
	public static string GetMethodName(ClassRegistryClass self, System.Reflection.MemberInfo code)
	{
		return Borland.Delphi.System.TObjectHelper.MethodName(self, code);
	}
	
	public object GetFieldAddress([System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.FieldAddress(this, name);
	}
	
	public void DispatchMessage(ref object message)
	{
		Borland.Delphi.System.TObjectHelper.Dispatch(this, ref message);
	}
	
	/// <summary>
	/// Forces the unit's static initialisation before the registry is first used.
	/// </summary>
	static ClassRegistry2()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
	}

	/// <summary>
	/// Metaclass for ClassRegistry2. Its factory needs the first root class, just like the
	/// constructor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
	protected internal class ClassRegistryClass : Borland.Delphi.System.ClassReference
	{
		public static ClassRegistryClass Instance;
		
		public ClassRegistryClass() : base()
		{
			FInstanceTypeHandle = typeof(ClassRegistry2).TypeHandle;
		}
		
		static ClassRegistryClass()
		{
			Instance = new ClassRegistryClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassRegistry2).TypeHandle);
		}
		
		public virtual object CreateInstance([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference AClass)
		{
			return new ClassRegistry2(AClass);
		}
	}
}


/// <summary>
/// Holds the class reference bound to one registry name, together with the full name of the runtime
/// type of that reference object. When the reference has been cleared, the type name is used to
/// rebuild it.
/// </summary>
internal class ClassEntry
{
	/// <summary>
	/// Captured once in the constructor and never changed, including by SetClassRef.
	/// </summary>
	private string typeName;
	private Borland.Delphi.System.ClassReference classRef;
	public ClassEntry([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference AClassRef) : base()
	{
		classRef = AClassRef;
		// Uses the runtime type of the ClassReference object itself. AClassRef must be non-null
		// here, or GetType throws.
		typeName = classRef.GetType().FullName;
	}
	
	public bool HasClassRef()
	{
		return classRef != null;
	}
	
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))]
	public Borland.Delphi.System.ClassReference GetClassRef()
	{
		// A cleared reference is rebuilt lazily by resolving typeName without throwing on lookup
		// failure, and then mapping the type handle back to its metaclass. The result is cached in
		// classRef.
		if (classRef == null)
		{
			classRef = Borland.Delphi.System.Unit.GetMetaFromHandle(System.Type.GetType(typeName, false).TypeHandle);
		}
		return classRef;
	}
	
	/// <summary>
	/// Binds or clears the reference. Passing null always clears it. A non-null class is accepted
	/// only while the entry is empty, otherwise an EFilerError built from the SDuplicateClass
	/// resource string and the new class's name is thrown.
	/// </summary>
	public void SetClassRef([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference aClass)
	{
		if (aClass != null && classRef != null)
		{
			// The EFilerError metaclass is passed where EStreamError.CreateFmt expects an
			// EStreamErrorClass, which it derives from.
			Borland.Vcl.Classes.EFilerError.EFilerErrorClass errorClass = Borland.Vcl.Classes.EFilerError.EFilerErrorClass.Instance4;
			string format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SDuplicateClass");
			object[] args = new object[1];
			args[0] = Borland.Delphi.System.TObjectHelper.ClassName(aClass);
			throw Borland.Vcl.Classes.EStreamError.CreateFmt(errorClass, format, args);
		}
		// Reached only when aClass is null or the entry was empty, so a bound reference is never
		// silently replaced.
		classRef = aClass;
	}
	
	public void Dispose()
	{
		Borland.Delphi.System.TObjectHelper.Free(this);
	}
	
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
	public Borland.Delphi.System.ClassReference GetClassType()
	{
		return Borland.Delphi.System.TObjectHelper.ClassType(this);
	}
	
	public static string GetClassName(ClassEntryClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassName(self);
	}
	
	public static bool IsClassNamed(ClassEntryClass self, [System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs(self, name);
	}
	
	[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
	public static Borland.Delphi.System.ClassReference GetClassParent(ClassEntryClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassParent(self);
	}
	
	public static System.Type GetClassInfo(ClassEntryClass self)
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo(self);
	}
	
	public static bool InheritsFromClass(ClassEntryClass self, Borland.Delphi.System.ClassReference aClass)
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom(self, aClass);
	}
	
	public static System.Reflection.MemberInfo GetMethodAddress(ClassEntryClass self, [System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress(self, name);
	}
	
	public static string GetMethodName(ClassEntryClass self, System.Reflection.MemberInfo code)
	{
		return Borland.Delphi.System.TObjectHelper.MethodName(self, code);
	}
	
	public object GetFieldAddress([System.Runtime.InteropServices.In] string name)
	{
		return Borland.Delphi.System.TObjectHelper.FieldAddress(this, name);
	}
	
	public void DispatchMessage(ref object message)
	{
		Borland.Delphi.System.TObjectHelper.Dispatch(this, ref message);
	}
	
	static ClassEntry()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
	}
	
	/// <summary>
	/// Leaves typeName and classRef both null.
	/// </summary>
	public ClassEntry() : base()
	{
	}

/// <summary>
/// Metaclass for ClassEntry, with factories for both constructors.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]

protected internal class ClassEntryClass : Borland.Delphi.System.ClassReference

{

public static ClassEntryClass Instance;

public ClassEntryClass() : base()
{
FInstanceTypeHandle = typeof(ClassEntry).TypeHandle;
}

static ClassEntryClass()
{
Instance = new ClassEntryClass();
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassEntry).TypeHandle);
}

public virtual object CreateInstance([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference AClassRef)
{
return new ClassEntry(AClassRef);
}

public virtual object CreateInstance()
{
return new ClassEntry();
}
}
}



namespace Borland.Vcl.Classes
{
	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	
	
	
	/// <summary>
	/// Stream error raised for filer and registry problems such as a duplicate class name. It
	/// inherits its helper statics from EStreamError.
	/// </summary>
	public class EFilerError : EStreamError
	{
		static EFilerError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EFilerError() : base()
		{
		}
		
		public EFilerError(string message) : base(message)
		{
		}
		
		public EFilerError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		/// <summary>
		/// Metaclass for EFilerError. It derives from EStreamErrorClass and overrides its
		/// factories, so code holding a stream-error metaclass gets EFilerError instances. Its
		/// singleton lives in Instance4, separate from the inherited Instance.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class EFilerErrorClass : EStreamErrorClass
		{
			public static EFilerErrorClass Instance4;
			
			public EFilerErrorClass() : base()
			{
				FInstanceTypeHandle = typeof(EFilerError).TypeHandle;
				// Reading EStreamErrorClass.Instance triggers that class's static constructor if
				// needed, so the parent link is a built object.
				FClassParent = EStreamErrorClass.Instance;
			}
			
			static EFilerErrorClass()
			{
				Instance4 = new EFilerErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EFilerError).TypeHandle);
			}
			
			/// <summary>
			/// These overrides are what make the metaclass produce EFilerError rather than
			/// EStreamError when it is used polymorphically.
			/// </summary>
			public override object CreateInstance()
			{
				return new EFilerError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EFilerError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EFilerError(message, innerException);
			}
		}
	}
	
	
	/// <summary>
	/// Base exception for stream errors, with static forwarders to ExceptionHelper and
	/// TObjectHelper that take the metaclass as Self.
	/// </summary>
	public class EStreamError : Exception
	{
		public static Exception CreateFmt(EStreamErrorClass Self, [In] string Msg, [In] params object[] Args)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		public static Exception CreateHelp(EStreamErrorClass Self, [In] string Msg, int AHelpContext)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		public static Exception CreateFmtHelp(EStreamErrorClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		public int HResult()
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.HResult(this);
		}
		
		public void Free()
		{
			Borland.Delphi.System.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.System.TClass))]
		public Borland.Delphi.System.ClassReference ClassType()
		{
			return Borland.Delphi.System.TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(EStreamErrorClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(EStreamErrorClass Self, [In] string Name)
		{
			return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.System.TClass))]
		public static Borland.Delphi.System.ClassReference ClassParent(EStreamErrorClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(EStreamErrorClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(EStreamErrorClass Self, Borland.Delphi.System.ClassReference AClass)
		{
			return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(EStreamErrorClass Self, [In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(EStreamErrorClass Self, MemberInfo ACode)
		{
			return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static EStreamError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EStreamError() : base()
		{
		}
		
		public EStreamError(string message) : base(message)
		{
		}
		
		public EStreamError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		/// <summary>
		/// Metaclass for EStreamError. Its factories are virtual, so descendant metaclasses such as
		/// EFilerErrorClass can redirect creation.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class EStreamErrorClass : Borland.Delphi.System.ClassReference
		{
			public static EStreamErrorClass Instance;
			
			public EStreamErrorClass() : base()
			{
				FInstanceTypeHandle = typeof(EStreamError).TypeHandle;
			}
			
			static EStreamErrorClass()
			{
				Instance = new EStreamErrorClass();
				RuntimeHelpers.RunClassConstructor(typeof(EStreamError).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new EStreamError();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EStreamError(message);
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EStreamError(message, innerException);
			}
		}
	}
	
	
	/// <summary>
	/// List whose operations lock the wrapper with System.Threading.Monitor. Callers doing several
	/// operations together take the list with LockList, which holds the lock, and must release it
	/// with UnlockList on the same thread, preferably in a finally block.
	/// </summary>
	public class TThreadList
	{
		/// <summary>
		/// The inner list is shared with callers only through LockList. Touching it without holding
		/// the lock bypasses the guard.
		/// </summary>
		internal TList items;
		/// <summary>
		/// Decides what Add does with an item already in the list. It starts as dupIgnore.
		/// </summary>
		internal TDuplicates duplicateMode;
		
		public TThreadList() : base()
		{
			this.items = new TList();
			duplicateMode = TDuplicates.dupIgnore;
		}
		
		public void Add(object Item)
		{
			// Add, Clear and Remove wrap their work in LockList and UnlockList inside try/finally.
			// Monitor is re-entrant, so a caller that already holds LockList can call them without
			// deadlocking.
			LockList();
			try
			{
				// Under dupAccept the item is always appended. Otherwise it is appended only when
				// IndexOf finds no existing match.
				if (Duplicates == TDuplicates.dupAccept || this.items.IndexOf(Item) == - 1)
				{
					this.items.Add(Item);
				}
				else
				{
					if (Duplicates == TDuplicates.dupError)
					{
						// For a duplicate under dupError, TList.Error is called with the
						// SDuplicateItem message and the item's hash code as data. Under dupIgnore
						// the duplicate is dropped without notice.
						TList.Error(Borland.Delphi.System.Unit.GetMetaFromObject(this.items) as TList.TListMetaclass, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SDuplicateItem"), Item.GetHashCode());
					}
				}
			}
			finally
			{
				UnlockList();
			}
		}
		
		public void Clear()
		{
			LockList();
			try
			{
				this.items.Clear();
			}
			finally
			{
				UnlockList();
			}
		}
		
		/// <summary>
		/// Enters the monitor on this instance and hands back the inner list. Every call must be
		/// matched by exactly one UnlockList from the same thread, or other threads block.
		/// </summary>
		public TList LockList()
		{
			System.Threading.Monitor.Enter(this);
			return this.items;
		}
		
		public void Remove(object Item)
		{
			LockList();
			try
			{
				this.items.Remove(Item);
			}
			finally
			{
				UnlockList();
			}
		}
		
		/// <summary>
		/// Exits the monitor. Called without a matching LockList on this thread, Monitor.Exit
		/// throws SynchronizationLockException.
		/// </summary>
		public void UnlockList()
		{
			System.Threading.Monitor.Exit(this);
		}
		
		/// <summary>
		/// Duplicate policy consulted by Add. It is hidden from designer property browsing.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public TDuplicates Duplicates
		{
			get
			{
				return duplicateMode;
			}
			set
			{
				duplicateMode = value;
			}
		}
		
		public void Free()
		{
			Borland.Delphi.System.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.System.TClass))]
		public Borland.Delphi.System.ClassReference ClassType()
		{
			return Borland.Delphi.System.TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(TThreadListClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TThreadListClass Self, [In] string Name)
		{
			return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.System.TClass))]
		public static Borland.Delphi.System.ClassReference ClassParent(TThreadListClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(TThreadListClass Self)
		{
			return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TThreadListClass Self, Borland.Delphi.System.ClassReference AClass)
		{
			return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(TThreadListClass Self, [In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(TThreadListClass Self, MemberInfo ACode)
		{
			return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TThreadList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Metaclass for TThreadList, with a parameterless factory.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class TThreadListClass : Borland.Delphi.System.ClassReference
		{
			public static TThreadListClass Instance;
			
			public TThreadListClass() : base()
			{
				FInstanceTypeHandle = typeof(TThreadList).TypeHandle;
			}
			
			static TThreadListClass()
			{
				Instance = new TThreadListClass();
				RuntimeHelpers.RunClassConstructor(typeof(TThreadList).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new TThreadList();
			}
		}
	}
}


namespace Borland.Vcl.Variants
{
	/// <summary>
	/// Type marker for the Variant type. GetImplType reports System.Object as the .NET type that
	/// carries its values.
	/// </summary>
	public class Variant : Borland.Delphi.System.TUniqueTypeModifier
	{
		public static System.Type GetImplType()
		{
			return typeof(object);
		}
		
		public Variant() : base()
		{
		}
	}
}
