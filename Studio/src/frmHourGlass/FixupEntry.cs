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
	/// position = 6, so positions 1 to 5 and 7 onward are taken.
	/// </summary>
	public bool SplitRootName()
	{
		int position;
		bool found = false;
		// The index is 1-based, so Name[position - 1] is the character tested. Without a dot,
		// position ends at Length + 1 and the test below fails.
		for ( position = 1; position <= (Name?.Length ?? 0); position++ )
		{
			if ( Name[position - 1] == '.' ) break;
		}
		if ( position <= (Name?.Length ?? 0) )
		{
			RootName = Borland.Delphi.System.Unit.Copy( Name, 1, position - 1 );
			Name = Borland.Delphi.System.Unit.Copy( Name, position + 1, Int32.MaxValue );
			found = true;
		}
		return found;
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
	public static string GetClassName( ReferenceFixupClass classRef )
	{
		return Borland.Delphi.System.TObjectHelper.ClassName( classRef );
	}
	public static bool IsClassNamed( ReferenceFixupClass classRef, string name )
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs( classRef, name );
	}
	[return: Borland.Delphi.System.TAliasType( typeof( Borland.Delphi.System.TClass ) )]
	public static Borland.Delphi.System.ClassReference GetClassParent( ReferenceFixupClass classRef )
	{
		return Borland.Delphi.System.TObjectHelper.ClassParent( classRef );
	}
	public static System.Type GetClassInfo( ReferenceFixupClass classRef )
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo( classRef );
	}
	public static bool InheritsFromClass( ReferenceFixupClass classRef, Borland.Delphi.System.ClassReference ancestor )
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom( classRef, ancestor );
	}
	public static System.Reflection.MemberInfo GetMethodAddress( ReferenceFixupClass classRef, string name )
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress( classRef, name );
	}
	public static string GetMethodName( ReferenceFixupClass classRef, System.Reflection.MemberInfo method )
	{
		return Borland.Delphi.System.TObjectHelper.MethodName( classRef, method );
	}
	public object GetFieldAddress( string name )
	{
		return Borland.Delphi.System.TObjectHelper.FieldAddress( this, name );
	}
	public void DispatchMessage( ref object message )
	{
		Borland.Delphi.System.TObjectHelper.Dispatch( this, ref message );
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
