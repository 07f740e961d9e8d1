/*
 * Keeps a registry of class groups. Entries holds ClassRegistry2 objects, each with its own class
 * list and name map, and the constructor seeds one group for System.MarshalByRefObject with its
 * locked flag set. Lookups by class go through FindEntry, which lets PickNearestRegistry choose
 * among all groups. Lookups by name search only the groups whose locked flag SetCurrentClass has
 * set. Lock and Unlock wrap a monitor on the registry itself, and the static members forward
 * class-reference queries to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

internal class ClassRegistry
{
    internal TList Entries;
    internal ClassReference CurrentClass;

    /// <summary>
    /// Every entry is offered to PickNearestRegistry together with the best result so far, so the
    /// answer can come from any position. With no entries the result is null.
    /// </summary>
    internal ClassRegistry2 FindEntry([TAliasType(typeof(TPersistentClass))] ClassReference aClass)
    {
        ClassRegistry2 aResult = null;
        for (int i = 0; i < Entries.Count; i++)
        {
            ClassRegistry2 aItem = Entries[i] as ClassRegistry2;
            aResult = ClassRegistry2.PickNearestRegistry(ClassRegistry2.ClassRegistryClass.Instance, aItem, aResult, aClass);
        }
        return aResult;
    }

    #region Constructor
    public ClassRegistry() : base()
    {
        Entries = new TList();
        ClassRegistry2 aItem = new ClassRegistry2(Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(System.MarshalByRefObject).TypeHandle));
        Entries.Add(aItem);
        // The flag is set after the add, so this first group is searchable by FindClassByName from
        // the start.
        aItem.set_IsLocked(true);
    }
    #endregion

    public void SetCurrentClass([TAliasType(typeof(TPersistentClass))] ClassReference aValue)
    {
        // Setting the same class again does nothing. Otherwise each entry's locked flag becomes
        // true exactly when the entry contains aValue, so name lookups follow the current class.
        if (!object.Equals(CurrentClass, aValue))
        {
            CurrentClass = aValue;
            for (int i = 0; i < Entries.Count; i++)
            {
                ClassRegistry2 aItem = Entries[i] as ClassRegistry2;
                aItem.set_IsLocked(aItem.ContainsClass(aValue));
            }
        }
    }

    /// <summary>Locates a class by name in the active entries.</summary>
    /// <returns>The class reference found, or null if no active entry knows the name.</returns>
    [return: TAliasType(typeof(TPersistentClass))]
    public ClassReference FindClassByName([In] string aClassName)
    {
        ClassReference aResult = null;
        for (int i = 0; i < Entries.Count; i++)
        {
            ClassRegistry2 aItem = Entries[i] as ClassRegistry2;
            // Entries without the locked flag are skipped, and the first flagged entry that
            // resolves the name wins. Entry order therefore decides between duplicate names.
            if (aItem.get_IsLocked())
                aResult = aItem.FindClassByName(aClassName);
            if (aResult != null)
                break;
        }
        return aResult;
    }

    [return: TAliasType(typeof(TPersistentClass))]
    public ClassReference GetEntryClass([TAliasType(typeof(TPersistentClass))] ClassReference aClass)
    {
        ClassReference aResult = null;
        ClassRegistry2 aItem = FindEntry(aClass);
        if (aItem != null)
            aResult = Borland.Delphi.System.Unit.GetMetaFromObject(aItem.classList[0]);
        return aResult;
    }

    public void ReassignClass([TAliasType(typeof(TPersistentClass))] ClassReference aClass, [TAliasType(typeof(TPersistentClass))] ClassReference aGroupClass)
    {
        ClassHolder aHolder;
        aHolder.ClassRef = aGroupClass;
        // ClassHolder carries the group class so that ThrowUnknownGroup can read it by reference.
        ClassRegistry2 aGroup = FindEntry(aHolder.ClassRef);
        if (aGroup == null)
        {
            // A group class with no group gets a new entry of its own. If FindEntry still cannot
            // reach that entry, SUnknownGroup is thrown.
            AddClass(aHolder.ClassRef);
            aGroup = FindEntry(aHolder.ClassRef);
            if (aGroup == null) ThrowUnknownGroup(ref aHolder);
        }
        aGroup.AddClass(aClass);
        for (int i = 0; i < Entries.Count; i++)
        {
            ClassRegistry2 aItem = Entries[i] as ClassRegistry2;
            if (!object.Equals(aItem, aGroup))
            {
                // The values are copied to an array first because classesByName is edited inside
                // the loop, which would break a live enumeration.
                ClassEntry[] aItems = new ClassEntry[aItem.classesByName.Count];
                aItem.classesByName.Values.CopyTo(aItems, 0);
                for (int aIndex = aItems.Length - 1; aIndex >= 0; aIndex--)
                {
                    if (aItems[aIndex].HasClassRef())
                    {
                        ClassReference aEntryClass = aItems[aIndex].GetClassRef();
                        // A name moves into aGroup only when its class descends from aClass and
                        // FindEntry now resolves that class to aGroup.
                        if (TObjectHelper.InheritsFrom(aEntryClass, aClass) && object.Equals(FindEntry(aEntryClass), aGroup))
                        {
                            aItem.classesByName.Remove(TObjectHelper.ClassName(aEntryClass));
                            aGroup.classesByName[TObjectHelper.ClassName(aEntryClass)] = aItems[aIndex];
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Enters the monitor on the registry object itself. Each Lock needs a matching Unlock on the
    /// same thread.
    /// </summary>
    public void Lock() => System.Threading.Monitor.Enter(this);

    public void UnregisterClass([TAliasType(typeof(TPersistentClass))] ClassReference aClass)
    {
        ClassRegistry2 aItem = FindEntry(aClass);
        aItem?.RegisterClass(aClass);
    }

    public void SetClassName([TAliasType(typeof(TPersistentClass))] ClassReference aClass, [In] string aAliasName)
    {
        ClassRegistry2 aItem = FindEntry(aClass);
        aItem?.RegisterAlias(aClass, aAliasName);
    }

    public void RemoveClass([TAliasType(typeof(TPersistentClass))] ClassReference aClass)
    {
        // Walks backward because Entries.Delete shifts the later entries. Any group left with no
        // classes is dropped, and that can include the seeded first group.
        for (int aIndex = Entries.Count - 1; aIndex >= 0; aIndex--)
        {
            ClassRegistry2 aItem = Entries[aIndex] as ClassRegistry2;
            aItem.UnregisterClass(aClass);
            if (aItem.classList.Count == 0)
                Entries.Delete(aIndex);
        }
    }

    public bool ContainsClass([TAliasType(typeof(TPersistentClass))] ClassReference aClass)
    {
        for (int i = 0; i < Entries.Count; i++)
        {
            if ((Entries[i] as ClassRegistry2).IsRegistered(aClass))
                return true;
        }
        return false;
    }

    public void AddClass([TAliasType(typeof(TPersistentClass))] ClassReference aClass)
    {
        for (int i = 0; i < Entries.Count; i++)
        {
            // If any group's classList already holds the class, Entries stays unchanged. Otherwise
            // the class starts a new group appended at the end.
            if ((Entries[i] as ClassRegistry2).classList.IndexOf(aClass) >= 0)
                return;
        }
        Entries.Add(new ClassRegistry2(aClass));
    }

    public void Unlock() => System.Threading.Monitor.Exit(this);

    [SpecialName]
    [return: TAliasType(typeof(TPersistentClass))]
    public ClassReference GetCurrentClass() => CurrentClass;

    #region Free
    public void Free()
    {
        TObjectHelper.Free(this);
    }
    #endregion

    #region ClassType
    [return: TAliasType(typeof(TClass))]
    public ClassReference ClassType() => TObjectHelper.ClassType(this);
    #endregion

    #region ClassName
    public static string ClassName(ClassRegistryMetaclass Self) => TObjectHelper.ClassName(Self);
    #endregion

    #region ClassNameIs
    public static bool ClassNameIs(ClassRegistryMetaclass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
    #endregion

    #region ClassParent
    [return: TAliasType(typeof(TClass))]
    public static ClassReference ClassParent(ClassRegistryMetaclass Self) => TObjectHelper.ClassParent(Self);
    #endregion

    #region ClassInfo
    public static System.Type ClassInfo(ClassRegistryMetaclass Self) => TObjectHelper.ClassInfo(Self);
    #endregion

    #region InheritsFrom
    public static bool InheritsFrom(ClassRegistryMetaclass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
    #endregion

    #region MethodAddress
    public static System.Reflection.MemberInfo MethodAddress(ClassRegistryMetaclass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
    #endregion

    #region MethodName
    public static string MethodName(ClassRegistryMetaclass Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    #endregion

    #region FieldAddress
    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
    #endregion

    #region Dispatch
    public void Dispatch(ref object aMessage)
    {
        TObjectHelper.Dispatch(this, ref aMessage);
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Runs the static constructor of Borland.Vcl.Classes.Unit before ClassRegistry is first used.
    /// </summary>
    static ClassRegistry() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
    #endregion

    private static void ThrowUnknownGroup([In] ref ClassHolder aHolder)
    {
        EFilerError.EFilerErrorClass aErrorClass = EFilerError.EFilerErrorClass.Instance4;
        string aMessage = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SUnknownGroup");
        object[] aArgs = new object[1];
        // The group class name is the message's only format argument.
        aArgs[0] = TObjectHelper.ClassName(aHolder.ClassRef);
        throw EStreamError.CreateFmt(aErrorClass, aMessage, aArgs);
    }

    #region Type
    [CLSCompliant(false), ComVisible(false)]
    protected internal class ClassRegistryMetaclass : ClassReference
    {
        public static ClassRegistryMetaclass Instance;

        public ClassRegistryMetaclass() : base()
        {
            FInstanceTypeHandle = typeof(ClassRegistry).TypeHandle;
        }

        static ClassRegistryMetaclass()
        {
            // The shared Instance is created first; then ClassRegistry's static constructor is
            // forced to run.
            Instance = new ClassRegistryMetaclass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassRegistry).TypeHandle);
        }
        public virtual object CreateInstance()
        {
            return new ClassRegistry();
        }
    }
    #endregion
}
