using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal class FixupEntry
{
	public MarshalByRefObject Instance;
	public Component InstanceRoot;
	public MemberInfo PropInfo;
	public string RootName;
	public string Name;
	public FixupEntry( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
	{
		this.Instance = Instance;
		this.InstanceRoot = InstanceRoot;
		this.PropInfo = PropInfo;
		this.RootName = RootName;
		this.Name = Name;
	}
	/// <summary>
	/// Splits Name at its first dot into RootName and the rest; returns false and leaves both
	/// fields unchanged when there is no dot or Name is null. For "Form1.Button1" the scan stops at
	/// aa = 6, so positions 1 to 5 and 7 onward are taken.
	/// </summary>
	public bool SplitRootName()
	{
		int aa;
		bool ab = false;
		// The index is 1-based, so Name[aa - 1] is the character tested. Without a dot, aa ends at
		// Length + 1 and the test below fails.
		for ( aa = 1; aa <= (Name?.Length ?? 0); aa++ )
		{
			if ( Name[aa - 1] == '.' ) break;
		}
		if ( aa <= (Name?.Length ?? 0) )
		{
			RootName = Borland.Delphi.System.Unit.Copy( Name, 1, aa - 1 );
			Name = Borland.Delphi.System.Unit.Copy( Name, aa + 1, Int32.MaxValue );
			ab = true;
		}
		return ab;
	}
	/// <summary>
	/// Writes the resolved object into the property PropInfo names on Instance.
	/// </summary>
	public virtual void ResolveReference( object Reference )
	{
		Borland.Vcl.TypInfo.Unit.SetObjectProp( Instance, PropInfo, Reference, true );
	}
	public void ReleaseInstance()
	{
		Borland.Delphi.System.TObjectHelper.Free( this );
	}
	[return: Borland.Delphi.System.TAliasType( typeof( Borland.Delphi.System.TClass ) )]
	public Borland.Delphi.System.ClassReference GetClassType()
	{
		return Borland.Delphi.System.TObjectHelper.ClassType( this );
	}
	public static string GetClassName( ReferenceFixupClass aa )
	{
		return Borland.Delphi.System.TObjectHelper.ClassName( aa );
	}
	public static bool IsClassNamed( ReferenceFixupClass aa, string ab )
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs( aa, ab );
	}
	[return: Borland.Delphi.System.TAliasType( typeof( Borland.Delphi.System.TClass ) )]
	public static Borland.Delphi.System.ClassReference GetClassParent( ReferenceFixupClass aa )
	{
		return Borland.Delphi.System.TObjectHelper.ClassParent( aa );
	}
	public static System.Type GetClassInfo( ReferenceFixupClass aa )
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo( aa );
	}
	public static bool InheritsFromClass( ReferenceFixupClass aa, Borland.Delphi.System.ClassReference ab )
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom( aa, ab );
	}
	public static System.Reflection.MemberInfo GetMethodAddress( ReferenceFixupClass aa, string ab )
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress( aa, ab );
	}
	public static string GetMethodName( ReferenceFixupClass aa, System.Reflection.MemberInfo ab )
	{
		return Borland.Delphi.System.TObjectHelper.MethodName( aa, ab );
	}
	public object GetFieldAddress( string aa )
	{
		return Borland.Delphi.System.TObjectHelper.FieldAddress( this, aa );
	}
	public void DispatchMessage( ref object aa )
	{
		Borland.Delphi.System.TObjectHelper.Dispatch( this, ref aa );
	}
	static FixupEntry()
	{
		// Forces that unit's static initialisation to run before any fixup is used.
		RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Classes.Unit ).TypeHandle );
	}
	[ComVisible( false ), CLSCompliant( false )]
	protected internal class ReferenceFixupClass : Borland.Delphi.System.ClassReference
	{
		public static ReferenceFixupClass Default;
		public ReferenceFixupClass()
		{
			// Ties this class reference to FixupEntry, which CreateInstance builds.
			this.FInstanceTypeHandle = typeof( FixupEntry ).TypeHandle;
		}
		static ReferenceFixupClass()
		{
			Default = new ReferenceFixupClass();
			RuntimeHelpers.RunClassConstructor( typeof( FixupEntry ).TypeHandle );
		}
		public virtual object CreateInstance( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
		{
			return new FixupEntry( Instance, InstanceRoot, PropInfo, RootName, Name );
		}
	}
}

internal class DerivedReferenceFixup : FixupEntry
{
	public override void ResolveReference( object Reference )
	{
		Borland.Vcl.TypInfo.Unit.SetObjectProp( Instance, PropInfo, Reference, true );
	}
	static DerivedReferenceFixup()
	{
		RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Classes.Unit ).TypeHandle );
	}
	public DerivedReferenceFixup( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
		: base( Instance, InstanceRoot, PropInfo, RootName, Name )
	{
	}
	[ComVisible( false ), CLSCompliant( false )]
	protected internal class DerivedReferenceFixupClass : FixupEntry.ReferenceFixupClass
	{
		public static DerivedReferenceFixupClass Default2;
		public DerivedReferenceFixupClass()
		{
			this.FInstanceTypeHandle = typeof( DerivedReferenceFixup ).TypeHandle;
			// The parent link lets parent lookups and inheritance checks through this class
			// reference reach FixupEntry.
			this.FClassParent = FixupEntry.ReferenceFixupClass.Default;
		}
		static DerivedReferenceFixupClass()
		{
			Default2 = new DerivedReferenceFixupClass();
			RuntimeHelpers.RunClassConstructor( typeof( DerivedReferenceFixup ).TypeHandle );
		}
		public override object CreateInstance( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
		{
			return new DerivedReferenceFixup( Instance, InstanceRoot, PropInfo, RootName, Name );
		}
	}
}
