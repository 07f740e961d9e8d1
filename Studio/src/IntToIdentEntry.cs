using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

/// <Summary>
/// Registered identifier/integer conversion pair for an integer property type.
/// </Summary>
internal class IntToIdentEntry : System.Object
{
    /// <summary>
    /// These fields are public and can be reassigned after construction.
    /// </summary>
    public Type IntegerType;
    public TIdentToInt IdentToInt;
    public TIntToIdent IntToIdent;
    
    
    /// <summary>
    /// IntToIdentEntry constructor
    /// </summary>
    /// <param name="AIntegerType"></param>
    /// <param name="AIdentToInt"></param>
    /// <param name="AIntToIdent"></param>
    public IntToIdentEntry(Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
    {
        // The arguments are stored as given, with no null checks.
        IntegerType = AIntegerType;
        IdentToInt = AIdentToInt;
        IntToIdent = AIntToIdent;
    }
    
    static IntToIdentEntry()
    {
        // Forces the class constructor of Borland.Vcl.Classes.Unit to run before this type is
        // first used, so that unit's initialization has finished before any entry exists.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
    }
    
    public void Destroy()
    {
        // Releasing the entry goes through the shared helper rather than any cleanup in this
        // class.
        TObjectHelper.Free(this);
    }
    
    
    [return: TAliasType(typeof(Borland.Delphi.System.TClass))]
    public ClassReference GetClassType()
    {
        return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(ObjectClass AClass)
    {
        return TObjectHelper.ClassName(AClass);
    }
    
    /// <summary>
    /// This returns whether the class's name matches Name; it does not return the name itself.
    /// </summary>
    public static bool GetClassName(ObjectClass AClass, [In] string Name)
    {
        return TObjectHelper.ClassNameIs(AClass, Name);
    }
    
    [return: TAliasType(typeof(Borland.Delphi.System.TClass))]
    public static ClassReference GetClassParent(ObjectClass AClass)
    {
        return TObjectHelper.ClassParent(AClass);
    }
    
    public static Type GetClassInfo(ObjectClass AClass)
    {
        return TObjectHelper.ClassInfo(AClass);
    }
    
    public static bool InheritsFrom(ObjectClass AClass, ClassReference AClass2)
    {
        return TObjectHelper.InheritsFrom(AClass, AClass2);
    }
    
    /// <summary>
    /// Calls various platform services to resolve a method address given the
    /// the name of the source code method.
    /// For VCL, MethodName is the Name attribute decoration of a published or _Published_ method.
    /// </summary>
    /// <param name="AClass">The class on which we resolve the method address</param>
    /// <param name="MethodName">The Name attribute decoration of the published method, or for VCL, the name of the published method.</param>
    /// <returns>The platform service specific method identifier.</returns>
    public static MemberInfo GetMethodAddress(ObjectClass AClass, [In] string MethodName)
    {
        return TObjectHelper.MethodAddress(AClass, MethodName);
    }
    
    /// <summary>
    /// Calls platform services to determine the method name given the method address.
    /// </summary>
    /// <param name="AClass">The class on which we conduct the method name lookup.</param>
    /// <param name="Address">The platform specific method identifier (in this case an address).</param>
    /// <returns>The method name defined with the Name attribute decoration, or for VCL, the method name</returns>
    public static string GetMethodName(ObjectClass AClass, MemberInfo Address)
    {
        return TObjectHelper.MethodName(AClass, Address);
    }
    
    public Object GetFieldAddress([In] string Name)
    {
        return TObjectHelper.FieldAddress(this, Name);
    }
    
    public void DispatchMessage(ref Object AMessage)
    {
        TObjectHelper.Dispatch(this, ref AMessage);
    }
    
    /// <summary>
    /// The runtime type descriptor class, support for various Delphi declarative attributes and members.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    protected internal class ObjectClass : Borland.Delphi.System.ClassReference
    {
        public static ObjectClass Instance;
        
        public ObjectClass()
        {
            // This binds the class reference to IntToIdentEntry, so class-level helpers called
            // through it describe this type.
            FInstanceTypeHandle = typeof(IntToIdentEntry).TypeHandle;
        }

        static ObjectClass()
        {
            Instance = new ObjectClass();
            // Instance is assigned first, and then the entry type's static constructor is forced
            // to run, which in turn initializes the Unit class.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IntToIdentEntry).TypeHandle);
        }
        
        public virtual Object CreateInstance(Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
        {
            // The result is typed as Object, so callers must cast it back to IntToIdentEntry.
            return (new IntToIdentEntry(AIntegerType, AIdentToInt, AIntToIdent));
        }
    }
}
