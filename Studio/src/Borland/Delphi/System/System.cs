/*
 * Supplies a Delphi-style object layer on top of .NET reflection. It provides marker attributes
 * for aliased, subrange and unique types, and a metaclass pattern in which several classes nest a
 * ClassReference subclass with a static Instance and a CreateInstance factory. Classes forward
 * TObject-style members such as Free, ClassName, InheritsFrom and Dispatch to static methods on
 * TObjectHelper. Dispatch finds a handler by integer message ID. It walks the receiver's type and
 * its bases, building one MessageDispatchTable per type and caching it in the shared
 * Unit.MethodMaps hashtable. Most types force Unit's class constructor to run in their own static
 * constructor, and Borland.Vcl.Types adds integer rectangle, point and size structs with half-open
 * rectangle semantics.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Delphi.System {
	/// <summary>
	/// Attribute that records an alias Type for a property, field, parameter or return value;
	/// MessageDispatchTable and RootObject put it on return values with typeof(TClass) to tag
	/// ClassReference results.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field |
		AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public class TAliasTypeAttribute : Attribute {
		/// <summary>
		/// Set only by the constructor and exposed read-only through AliasType.
		/// </summary>
		private Type FAliasType;

		public TAliasTypeAttribute(Type AAliasType)
		{
			FAliasType = AAliasType;
		}

		[Browsable(false)]
		public Type AliasType  { get { return FAliasType; } }

		/// <summary>
		/// Makes Unit's class constructor run before this type is first used; the runtime runs a
		/// class constructor at most once, so the many types that repeat this call share one
		/// initialization of Unit.
		/// </summary>
		static TAliasTypeAttribute() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

		  /// <summary>
		  /// Metaclass pattern: the nested ClassReference subclass stores the outer type's handle
		  /// in FInstanceTypeHandle, keeps a singleton in Instance, and its CreateInstance takes
		  /// the same arguments as the outer constructor and forwards them to it.
		  /// </summary>
		  [CLSCompliant(false), ComVisible(false)]
		  public class TAliasTypeAttributeMetaclass : ClassReference {
		    public static TAliasTypeAttribute.TAliasTypeAttributeMetaclass Instance;
		    public TAliasTypeAttributeMetaclass() {this.FInstanceTypeHandle = typeof(TAliasTypeAttribute).TypeHandle;}
		    /// <summary>
		    /// The singleton is built first and the outer type's class constructor is then forced,
		    /// so touching the metaclass also initializes the outer type and, through it, Unit.
		    /// </summary>
		    static TAliasTypeAttributeMetaclass() {
		      Instance = new TAliasTypeAttribute.TAliasTypeAttributeMetaclass();
		      RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeAttribute).TypeHandle);
		    }
		    public virtual object CreateInstance(Type AAliasType) { return new TAliasTypeAttribute(AAliasType); }
		  }
	}

	/// <summary>
	/// Alias type whose GetOriginalType reports ClassReference as the type it stands for; other
	/// classes here name it in TAliasType attributes.
	/// </summary>
	public class TClass : TAliasTypeBase {
		public TClass() {}

		public Type GetOriginalType()
		{
			return typeof(ClassReference);
		}
	}

	/// <summary>
	/// Data-free marker that may only be placed on enums.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public class TSubrangeAttribute : Attribute {
	  static TSubrangeAttribute() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	  public TSubrangeAttribute() {}
	  [CLSCompliant(false), ComVisible(false)]
	  public class TSubrangeAttributeMetaclass : ClassReference {
	    public static TSubrangeAttribute.TSubrangeAttributeMetaclass Instance;
	    public TSubrangeAttributeMetaclass() {this.FInstanceTypeHandle = typeof(TSubrangeAttribute).TypeHandle;}
	    static TSubrangeAttributeMetaclass() {
	      Instance = new TSubrangeAttribute.TSubrangeAttributeMetaclass();
	      RuntimeHelpers.RunClassConstructor(typeof(TSubrangeAttribute).TypeHandle);
	    }
	    public virtual object CreateInstance() { return new TSubrangeAttribute(); }
	  }
	}

	/// <summary>
	/// Data-free marker attribute with no AttributeUsage, so it can be placed on any target;
	/// SysUtilsTypeModifier derives from it.
	/// </summary>
	public class TUniqueTypeModifier : Attribute {
	  static TUniqueTypeModifier() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	  public TUniqueTypeModifier() {}
	  [CLSCompliant(false), ComVisible(false)]
	  public class TUniqueTypeModifierMetaclass : ClassReference {
	    public static TUniqueTypeModifier.TUniqueTypeModifierMetaclass Instance;
	    public TUniqueTypeModifierMetaclass() {this.FInstanceTypeHandle = typeof(TUniqueTypeModifier).TypeHandle;}
	    static TUniqueTypeModifierMetaclass() {
	      Instance = new TUniqueTypeModifier.TUniqueTypeModifierMetaclass();
	      RuntimeHelpers.RunClassConstructor(typeof(TUniqueTypeModifier).TypeHandle);
	    }
	    public virtual object CreateInstance() { return new TUniqueTypeModifier(); }
	  }
	}

	/// <summary>
	/// Base with TObject-style members: instance members pass this, while class-level members take
	/// the metaclass as Self and cast it to ClassReference before forwarding to TObjectHelper.
	/// </summary>
	public class TAliasTypeBase{
	  /// <summary>
	  /// Has effect only when the runtime object implements IDisposable, because TObjectHelper.Free
	  /// ignores other objects.
	  /// </summary>
	  public void Free()
	  {
	    TObjectHelper.Free(this);
	  }
	  public ClassReference ClassType()
	  {
	    return TObjectHelper.ClassType((object)this);
	  }
	  public static string ClassName(TAliasTypeBaseMetaclass Self)
	  {
	    return TObjectHelper.ClassName((ClassReference)Self);
	  }
	  public static bool ClassNameIs(TAliasTypeBaseMetaclass Self, [In] string Name)
	  {
	    return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
	  }
	  public static ClassReference ClassParent(TAliasTypeBaseMetaclass Self)
	  {
	    return TObjectHelper.ClassParent((ClassReference)Self);
	  }
	  public static Type ClassInfo(TAliasTypeBaseMetaclass Self)
	  {
	    return TObjectHelper.ClassInfo((ClassReference)Self);
	  }
	  public static bool InheritsFrom(TAliasTypeBaseMetaclass Self, ClassReference AClass)
	  {
	    return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
	  }
	  public static MemberInfo MethodAddress(TAliasTypeBaseMetaclass Self, [In] string AName)
	  {
	    return TObjectHelper.MethodAddress((ClassReference)Self, AName);
	  }
	  public static string MethodName(TAliasTypeBaseMetaclass Self, MemberInfo ACode)
	  {
	    return TObjectHelper.MethodName((ClassReference)Self, ACode);
	  }
	  public object FieldAddress([In] string AName)
	  {
	    return TObjectHelper.FieldAddress((object)this, AName);
	  }
	  /// <summary>
	  /// Routes Message to the handler registered for its ID on this object's type or a base; a
	  /// by-ref handler's change comes back through Message.
	  /// </summary>
	  public void Dispatch(ref object Message)
	  {
	    TObjectHelper.Dispatch((object)this, ref Message);
	  }
	  static TAliasTypeBase() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	  public TAliasTypeBase() {}
	  [CLSCompliant(false), ComVisible(false)]
	  public class TAliasTypeBaseMetaclass : ClassReference {
	    public static TAliasTypeBase.TAliasTypeBaseMetaclass Instance;
	    public TAliasTypeBaseMetaclass() {this.FInstanceTypeHandle = typeof(TAliasTypeBase).TypeHandle;}
	    static TAliasTypeBaseMetaclass() {
	      Instance = new TAliasTypeBase.TAliasTypeBaseMetaclass();
	      RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeBase).TypeHandle);
	    }
	    public virtual object CreateInstance() { return new TAliasTypeBase(); }
	  }

	}

	/// <summary>
	/// Static implementations of the TObject-style members. The internal instance wrappers act on
	/// the FInstance field inherited from TClassHelperBase, which must be assigned before any of
	/// them is called.
	/// </summary>
	[CLSCompliant(false), ComVisible(false)]
	public class TObjectHelper : TClassHelperBase{
	  public TObjectHelper() {}
	  internal void DispatchMessage(ref object Message) { Dispatch(this.FInstance, ref Message); }
	  internal object GetFieldAddress([In] string AName) { return FieldAddress(this.FInstance, AName); }
	  internal ClassReference GetClassType() { return ClassType(this.FInstance); }
	  internal void FreeInstance() { Free(this.FInstance); }
	  /// <summary>
	  /// A null or non-IDisposable object is ignored. Otherwise the Unit.VCLFreeNotify hook, when
	  /// assigned, is called before Dispose, so it sees the object while it is still undisposed.
	  /// </summary>
	  public static void Free(object Self)
	  {
	    if(Self!=null && Self is IDisposable) {
	      if(Unit.VCLFreeNotify!=null) Unit.VCLFreeNotify(Self);
	      (Self as IDisposable).Dispose();
	    }
	  }
	  /// <summary>
	  /// Maps the object to a metaclass with Unit.GetMetaFromObject, takes that metaclass's
	  /// instance Type, and turns the Type's handle back into a metaclass with
	  /// Unit.GetMetaFromHandle.
	  /// </summary>
	  public static ClassReference ClassType(object Self)
	  {
	    return (Unit.GetMetaFromHandle(ClassInfo(Unit.GetMetaFromObject(Self)).TypeHandle));
	  }
	  /// <summary>
	  /// Starts from Type.Name, which carries no namespace. Only when Unit.TraditionalClassNames is
	  /// set does object become "TObject" and Guid become "TGUID". The VCLGetClassName hook, if
	  /// assigned, then gets the type and the name so far and may replace it; for example, Guid
	  /// with the flag set and no hook gives "TGUID".
	  /// </summary>
	  public static string ClassName(ClassReference Self)
	  {
	    Type cls = (Self as ClassReference).InstanceType();
	    String Result = cls.Name;
	    if(Unit.TraditionalClassNames) {
	      if(cls.Equals(typeof(object))) Result = "TObject";
	      else if(cls.Equals(typeof(Guid))) Result = "TGUID";
	      if(Unit.VCLGetClassName!=null) Result = Unit.VCLGetClassName(cls, Result);
	    }
	    return Result;
	  }
	  /// <summary>
	  /// The comparison ignores case, so "tobject" matches the class-name result "TObject" when
	  /// traditional names are on.
	  /// </summary>
	  public static bool ClassNameIs(ClassReference Self, [In] string Name)
	  {
	    return (string.Compare(ClassName(Self), Name, true) == 0);
	  }
	  public static ClassReference ClassParent(ClassReference Self)
	  {
	    return (Self as ClassReference).ClassParent();
	  }
	  public static Type ClassInfo(ClassReference Self)
	  {
	    return (Self as ClassReference).InstanceType();
	  }
	  /// <summary>
	  /// Returns false when either argument is null. Otherwise it uses IsAssignableFrom, so a class
	  /// inherits from itself and from any interface its instance type implements.
	  /// </summary>
	  public static bool InheritsFrom(ClassReference Self, ClassReference AClass)
	  {
	    bool Result = false;
	    if(Self!=null && AClass!=null) {
	      Type s = ClassInfo(Self);
	      Type c = ClassInfo(AClass);
	      Result = c.IsAssignableFrom(s) ;
	    }
	    return Result;
	  }
	  /// <summary>
	  /// Unit.ProxySystemSupport, when assigned, gets the first chance and its out value is used if
	  /// it returns true. Otherwise a null or empty name yields null, and reflection searches
	  /// public and non-public instance methods, so static methods are not found. Type.GetMethod
	  /// throws AmbiguousMatchException when several overloads share the name.
	  /// </summary>
	  public static MemberInfo MethodAddress(ClassReference Self, [In] string AName)
	  {
	    MemberInfo Result;
	    if(Unit.ProxySystemSupport==null || !Unit.ProxySystemSupport.GetMethodAddress(Self, AName, out Result)) {
	      if((AName!=null?AName.Length:0)>0) Result = (Self as ClassReference).InstanceType().GetMethod(AName, BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
	      else Result = null;
	    }
	    return Result;
	  }
	  public static string MethodName(ClassReference Self, MemberInfo ACode)
	  {
	    // Returns "" for a null member, one with an empty name, or one whose declaring type is not
	    // exactly this class; the test is type equality, so a method declared by a base class also
	    // gives "".
	    if(ACode==null || Unit.CompareStrings(ACode.Name, "") == 0 || ACode.DeclaringType==null || !ACode.DeclaringType.Equals(ClassInfo(Self))) return "";
	    else return ACode.Name;
	  }
	  public static object FieldAddress(object Self, [In] string AName)
	  {
	    // Type.GetField(string) searches public fields only and returns a FieldInfo or null rather
	    // than an address; Self must be non-null whenever the name is non-empty.
	    if((AName!=null?AName.Length:0)>0) return Self.GetType().GetField(AName);
	    else return null;
	  }
	  /// <summary>
	  /// Searches from Self's runtime type up through its base types, and the most derived type
	  /// that registers the message ID handles it. When no type has a handler for the ID, the most
	  /// derived declared DefaultHandler receives the message, and with neither the call does
	  /// nothing.
	  /// </summary>
	  public static void Dispatch(
	    object Self,
	    ref object Message)
	  {
	    Type MyClassType;
	    MessageDispatchTable Disp;
	    MethodInfo DynMethod;
	    Type MessageType;
	    object[] Args;
	    bool Changing;
	    // One-element argument array shared by both invoke paths; when a handler's parameter is
	    // by-ref, MethodInfo.Invoke writes the new value back into Args[0].
	    Args = new object[]{null};
	    object _E_Instance = Message;
	    int ID = Unit.GetMessageID(_E_Instance);
	    MyClassType = Self.GetType();
	    MethodInfo Default;
	    Default = null;
	    if(MyClassType!=null) do{
	      // The cache is created on first dispatch and keyed by TypeHandle, so each type's methods
	      // are scanned by reflection only once.
	      if(Unit.MethodMaps==null) Unit.MethodMaps = new Hashtable();
	      Disp = (MessageDispatchTable)Unit.MethodMaps[MyClassType.TypeHandle];
	      if(Disp==null) {
	        Disp = new MessageDispatchTable(MyClassType);
	        Unit.MethodMaps[MyClassType.TypeHandle] = Disp;
	      }
	      // The table holds only methods declared by this exact type, so handlers in base classes
	      // are reached by the loop stepping to BaseType.
	      DynMethod = Disp.FindMethod(ID);
	      if(DynMethod!=null) {
	        MessageType = DynMethod.GetParameters()[0].ParameterType;
	        // A by-ref parameter reports a ByRef type; stripping it to the element type lets the
	        // instance test compare against the real message type.
	        if(MessageType.IsByRef) MessageType = MessageType.GetElementType();
	        Changing = false;
	        // A message that is already of the handler's type is passed as is. Any other message
	        // goes through Convert.ChangeType, which throws InvalidCastException unless the
	        // message implements IConvertible.
	        if(MessageType.IsInstanceOfType(_E_Instance)) Args[0] = _E_Instance;
	        else {
	          Changing = true;
	          Args[0] = Convert.ChangeType(_E_Instance, MessageType);
	        }
	        // Invoke wraps a handler's exception in TargetInvocationException; the catch records
	        // the caught exception in Unit.ExceptObject, unwraps nested wrappers to the innermost
	        // one and throws that, so callers see the handler's own exception type.
	        try {
	          DynMethod.Invoke(Self, Args);
	        }catch(global::System.Exception LException) {
	          Unit.ExceptObject = LException;
	          global::System.Exception LInnerException = LException;
	          while(LInnerException is TargetInvocationException && (LInnerException as TargetInvocationException).InnerException!=null) LInnerException = (LInnerException as TargetInvocationException).InnerException;
	          throw LInnerException;
	        }
	        // After a conversion, Message keeps the caller's original object. Otherwise Args[0],
	        // possibly replaced by a by-ref handler, is copied back, and returning here stops the
	        // walk so base-class handlers for the same ID are not called.
	        if(Changing) return;
	        Message = Args[0];
	        return;
	      }
	      else if(Default==null) Default = Disp.GetDefaultHandler();
	      MyClassType = MyClassType.BaseType;
	    }while(MyClassType!=null);
	    // The default handler receives the message unconverted, with the same exception
	    // unwrapping; its result is always copied back into Message.
	    if(Default!=null) {
	      Args[0] = _E_Instance;
	      try {
	        Default.Invoke(Self, Args);
	      }catch(global::System.Exception LException) {
	        Unit.ExceptObject = LException;
	        global::System.Exception LInnerException = LException;
	        while(LInnerException is TargetInvocationException && (LInnerException as TargetInvocationException).InnerException!=null) LInnerException = (LInnerException as TargetInvocationException).InnerException;
	        throw LInnerException;
	      }
	      Message = Args[0];
	    }
	  }

	}

	/// <summary>
	/// Holds FInstance, the object that TObjectHelper's internal instance wrappers act on.
	/// </summary>
	public class TClassHelperBase {
	  public object FInstance;

	  static TClassHelperBase() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	  public TClassHelperBase() {}

	  [CLSCompliant(false), ComVisible(false)]
	  public class TClassHelperBaseMetaclass : ClassReference {
	    public static TClassHelperBase.TClassHelperBaseMetaclass Instance;
	    public TClassHelperBaseMetaclass() {this.FInstanceTypeHandle = typeof(TClassHelperBase).TypeHandle;}
	    static TClassHelperBaseMetaclass() {
	      Instance = new TClassHelperBase.TClassHelperBaseMetaclass();
	      RuntimeHelpers.RunClassConstructor(typeof(TClassHelperBase).TypeHandle);
	    }
	    public virtual object CreateInstance() { return new TClassHelperBase(); }
	  }

	}


	/// <summary>
	/// Marks a method as the handler for an integer message ID. MessageDispatchTable registers it
	/// only when the method has exactly one parameter, and a base-class attribute is not picked up
	/// for an override.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple=false)]
	public class MessageMethodAttribute : Attribute {
		internal int messageId;

		public MessageMethodAttribute(int AID)
		{
			messageId = AID;
		}

		[Browsable(false)]
		public int ID  { get { return messageId; } }

		static MessageMethodAttribute() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

		  [CLSCompliant(false), ComVisible(false)]
		  public class MessageMethodAttributeMetaclass : ClassReference {
		    public static MessageMethodAttribute.MessageMethodAttributeMetaclass Instance;
		    public MessageMethodAttributeMetaclass() {this.FInstanceTypeHandle = typeof(MessageMethodAttribute).TypeHandle;}
		    static MessageMethodAttributeMetaclass() {
		      Instance = new MessageMethodAttribute.MessageMethodAttributeMetaclass();
		      RuntimeHelpers.RunClassConstructor(typeof(MessageMethodAttribute).TypeHandle);
		    }
		    public virtual object CreateInstance(int AID) { return new MessageMethodAttribute(AID); }
		  }
	}
}

namespace Borland.Vcl.Types {
	/// <summary>
	/// Four ints laid out with no padding in the order Left, Top, Right, Bottom; Contains treats
	/// Right and Bottom as exclusive edges.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct TRect {
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		/// <summary>
		/// Selects ATrueValue when ACondition is true, else AFalseValue. The min/max picks in the
		/// intersect and union methods rely on it.
		/// </summary>
		private static int IfThen([In] bool ACondition, [In] int ATrueValue, [In] int AFalseValue) {
			if (ACondition) return ATrueValue; else return AFalseValue;
		}

		/// <summary>
		/// No normalization is done, so Right below Left is stored as given and yields a negative
		/// width and IsEmpty true.
		/// </summary>
		public static TRect Create([In] int ALeft, [In] int ATop, [In] int ARight, [In] int ABottom)
		{
			TRect Result;
			Result.Left = ALeft;
			Result.Top = ATop;
			Result.Right = ARight;
			Result.Bottom = ABottom;
			return Result;
		}

		public static TRect Create([In] TPoint ATopLeft, [In] TPoint ABottomRight)
		{
			return TRect.Create(ATopLeft.X, ATopLeft.Y, ABottomRight.X, ABottomRight.Y);
		}

		/// <summary>
		/// Right and Bottom are offsets from the corner: corner (10,20) with size (30,40) gives
		/// (10,20,40,60).
		/// </summary>
		public static TRect Create([In] TPoint ATopLeft, [In] TSize ASize)
		{
			return TRect.Create(ATopLeft.X, ATopLeft.Y, (ATopLeft.X + ASize.Width), (ATopLeft.Y + ASize.Height));
		}

		/// <summary>
		/// Same arithmetic as the size-based Create: Bounds(10,20,30,40) gives (10,20,40,60).
		/// </summary>
		public static TRect Bounds([In] int ALeft, [In] int ATop, [In] int AWidth, [In] int AHeight)
		{
			return TRect.Create(ALeft, ATop, (ALeft + AWidth), (ATop + AHeight));
		}

		public static TRect Empty()
		{
			return Create(0, 0, 0, 0);
		}

		public override string ToString()
		{
			// Reports position and size rather than the far edges: (10,20,40,60) prints as
			// "{X=10,Y=20,Width=30,Height=40}".
			return (((((("{X=" + Left.ToString()) + ",Y=") + Top.ToString()) + ",Width=") + GetWidth().ToString()) + ",Height=") + GetHeight().ToString() + "}";
		}

		[Browsable(false)]
		public TPoint TopLeft  { get { return TPoint.Create(Left, Top); } [param : In] set { Left = value.X; Top = value.Y; } }

		[Browsable(false)]
		public TPoint BottomRight  { get { return TPoint.Create(Right, Bottom); } [param : In] set { Right = value.X; Bottom = value.Y; } }

		public int GetWidth()
		{
			return (Right - Left);
		}

		public int GetHeight()
		{
			return (Bottom - Top);
		}

		public TSize GetSize()
		{
			return TSize.Create(GetWidth(), GetHeight());
		}

		/// <summary>
		/// Integer division truncates toward zero: (0,0,5,5) has centre (2,2), and an odd negative
		/// width rounds toward Left.
		/// </summary>
		public TPoint GetCenterPoint()
		{
			return TPoint.Create(((GetWidth() / 2) + Left), ((GetHeight() / 2) + Top));
		}

		/// <summary>
		/// Non-empty only when both width and height are positive: (0,0,10,0) and the inverted
		/// (5,5,3,8) are both empty.
		/// </summary>
		public bool IsEmpty()
		{
			int _E_Result;
			if (((Right > Left) && (Bottom > Top))!=false) _E_Result = 0; else _E_Result = 1;
			return _E_Result!=0;
		}

		/// <summary>
		/// Overloads rather than overrides object.Equals, so Equals(object) and GetHashCode keep
		/// the default value-type behaviour.
		/// </summary>
		public bool Equals([In] TRect Value)
		{
			int _E_Result;
			if ((((Left == Value.Left) && (Top == Value.Top)) && (Right == Value.Right)) && (Bottom == Value.Bottom)) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		/// <summary>
		/// Compares sizes only, so rectangles at different positions with equal width and height
		/// match.
		/// </summary>
		public bool Equals([In] Borland.Vcl.Types.TSize Value)
		{
			return Value.Equals(GetSize());
		}

		/// <summary>
		/// Left and Top are inclusive, Right and Bottom exclusive: (0,0,10,10) contains (0,0) and
		/// (9,9) but not (10,5).
		/// </summary>
		public bool Contains([In] int X, [In] int Y)
		{
			int _E_Result;
			if (((((X < Left) || (Y < Top)) || (X >= Right)) || (Y >= Bottom))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		public bool Contains([In] TPoint Value)
		{
			return Contains(Value.X, Value.Y);
		}

		/// <summary>
		/// Edges are compared inclusively, so a rectangle contains itself, and an empty Value lying
		/// within the bounds also counts.
		/// </summary>
		public bool Contains([In] TRect Value)
		{
			int _E_Result;
			if (((((Value.Left < Left) || (Value.Top < Top)) || (Value.Right > Right)) || (Value.Bottom > Bottom))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		/// <summary>
		/// Overlap must be strict; shared edges do not count, so (0,0,10,10) and (10,0,20,10) do
		/// not intersect.
		/// </summary>
		public bool Intersects([In] TRect Other)
		{
			int _E_Result;
			if (((((Left >= Other.Right) || (Right <= Other.Left)) || (Top >= Other.Bottom)) || (Bottom <= Other.Top))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		/// <summary>
		/// Takes the larger Left and Top and the smaller Right and Bottom. Disjoint inputs give an
		/// inverted result, e.g. (0,0,10,10) with (20,20,30,30) gives (20,20,10,10).
		/// </summary>
		public TRect GetIntersect([In] TRect Other)
		{
			return TRect.Create(IfThen((Other.Left > Left), Other.Left, Left), IfThen((Other.Top > Top), Other.Top, Top), IfThen((Other.Right < Right), Other.Right, Right), IfThen((Other.Bottom < Bottom), Other.Bottom, Bottom));
		}

		/// <summary>
		/// Turns an empty or inverted intersection into Empty() and returns false; a true result
		/// means the overlap has positive width and height.
		/// </summary>
		public bool GetIntersect([In] TRect Other, out TRect AResult)
		{
			AResult = GetIntersect(Other);
			bool _E_Result = AResult.IsEmpty()==false;
			if (!_E_Result) AResult = TRect.Empty();
			return _E_Result;
		}

		/// <summary>
		/// An empty Other returns this unchanged, but an empty this is not skipped: (0,0,0,0) with
		/// (5,5,10,10) gives (0,0,10,10).
		/// </summary>
		public TRect GetUnion([In] TRect Other)
		{
			if (Other.IsEmpty()) return this; else return TRect.Create(IfThen((Other.Left < Left), Other.Left, Left), IfThen((Other.Top < Top), Other.Top, Top), IfThen((Other.Right > Right), Other.Right, Right), IfThen((Other.Bottom > Bottom), Other.Bottom, Bottom));
		}

		/// <summary>
		/// Returns false only when both rectangles are empty, because a non-empty Other keeps its
		/// own extent inside the union.
		/// </summary>
		public bool GetUnion([In] TRect Other, out TRect AResult)
		{
			AResult = GetUnion(Other);
			bool _E_Result = AResult.IsEmpty()==false;
			if (!_E_Result) AResult = TRect.Empty();
			return _E_Result;
		}

		/// <summary>
		/// Moves every edge by the same amount, so the size is preserved.
		/// </summary>
		public TRect GetOffset([In] int X, [In] int Y)
		{
			return Borland.Vcl.Types.TRect.Create((Left + X), (Top + Y), (Right + X), (Bottom + Y));
		}

		public TRect GetOffset([In] TPoint Value)
		{
			return GetOffset(Value.X, Value.Y);
		}

		/// <summary>
		/// Each side moves outward by the delta, so the width grows by twice DeltaWidth:
		/// (10,10,20,20) inflated by (2,3) gives (8,7,22,23); negative deltas shrink it.
		/// </summary>
		public TRect GetInflate([In] int DeltaWidth, [In] int DeltaHeight)
		{
			return TRect.Create((Left - DeltaWidth), (Top - DeltaHeight), (Right + DeltaWidth), (Bottom + DeltaHeight));
		}

		public TRect GetInflate([In] TPoint Delta)
		{
			return GetInflate(Delta.X, Delta.Y);
		}

		static TRect() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}

	/// <summary>
	/// Two ints packed with no padding, X then Y.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct TPoint {
		public int X;
		public int Y;

		public static TPoint Create([In] int AX, [In] int AY)
		{
			TPoint Result;
			Result.X = AX;
			Result.Y = AY;
			return Result;
		}

		public static TPoint Empty()
		{
			return Create(0, 0);
		}

		public override string ToString()
		{
			return ((("{X=" + X.ToString()) + ",Y=") + Y.ToString()) + "}";
		}

		/// <summary>
		/// Left and Top are methods here, not properties, and return X and Y.
		/// </summary>
		public int Left()
		{
			return X;
		}

		public int Top()
		{
			return Y;
		}

		/// <summary>
		/// True only for the point (0,0), unlike TRect.IsEmpty, which tests size.
		/// </summary>
		public bool IsEmpty()
		{
			int _E_Result;
			if (((X != 0) || (Y != 0))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		/// <summary>
		/// True only when both coordinates equal -1.
		/// </summary>
		public bool IsInvalid()
		{
			int _E_Result;
			if (((X != -1) || (Y != -1))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		public bool Equals([In] int AX, [In] int AY)
		{
			int _E_Result;
			if (((X != AX) || (Y != AY))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		public bool Equals([In] TPoint Value)
		{
			int _E_Result;
			if (((X != Value.X) || (Y != Value.Y))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		static TPoint() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}

	/// <summary>
	/// Two ints packed with no padding, Width then Height.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct TSize {
		public int Width;
		public int Height;

		public static TSize Create([In] int AW, [In] int AH)
		{
			TSize Result;
			Result.Width = AW;
			Result.Height = AH;
			return Result;
		}

		public static TSize Empty()
		{
			return Create(0, 0);
		}

		public override string ToString()
		{
			return (("{Width=" + Width.ToString()) + ",Height=") + Height.ToString() + "}";
		}

		[Browsable(false)]
		public int cx  { get { return Width; } [param : In] set { Width = value; } }

		[Browsable(false)]
		public int cy  { get { return Height; } [param : In] set { Height = value; } }

		/// <summary>
		/// Empty only when neither dimension is positive, so (0,5) is not empty. TRect.IsEmpty
		/// needs both dimensions positive to be non-empty, so TRect (0,0,0,5) is empty while its
		/// GetSize() is not.
		/// </summary>
		public bool IsEmpty()
		{
			int _E_Result;
			if (((Width > 0) || (Height > 0))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		public bool Equals([In] int AW, [In] int AH)
		{
			int _E_Result;
			if (((Width != AW) || (Height != AH))==false) _E_Result = 1; else _E_Result = 0;
			return _E_Result!=0;
		}

		public bool Equals([In] TSize Value)
		{
			return Equals(Value.Width, Value.Height);
		}

		static TSize() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
}

namespace Borland.Vcl.SysUtils {
	/// <summary>
	/// Adds nothing to TUniqueTypeModifier; it is a distinct attribute type under that base.
	/// </summary>
	public class SysUtilsTypeModifier : Borland.Delphi.System.TUniqueTypeModifier {
		public SysUtilsTypeModifier() {}
	}
}

/// <summary>
/// Per-type index from message ID to handler method, plus the type's own DefaultHandler, built once
/// by reflection in the constructor and cached by TObjectHelper.Dispatch.
/// </summary>
[DefaultMember("Items")]
internal class MessageDispatchTable {
  /// <summary>
  /// The Hashtable indexer returns null for a missing key, so an unregistered ID yields null from
  /// LookupMethod.
  /// </summary>
  internal Hashtable methodsById;
  internal MethodInfo defaultHandler;
  internal MethodInfo LookupMethod(int ID) {return (MethodInfo)methodsById[ID];}

  /// <summary>
  /// Scans only methods declared by ClassType itself, both public and non-public instance methods.
  /// A method carrying MessageMethodAttribute, looked up without inheritance, is registered only if
  /// it takes exactly one parameter, and methods with other parameter counts are skipped without
  /// notice.
  /// </summary>
  public MessageDispatchTable(Type ClassType)
  {
    methodsById = new Hashtable();

    MethodInfo Method;
    MethodInfo[] Methods = ClassType.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
    for(int I = 0; I < (Methods!=null?Methods.Length:0); I++) {
      Method = Methods[I];
      object[] ia = Method.GetCustomAttributes(typeof(Borland.Delphi.System.MessageMethodAttribute), false);
      if((ia != null ? ia.Length : 0) > 0) {
        ParameterInfo[] p = Method.GetParameters();
        if((p != null ? p.Length : 0) == 1) {
          object o;
          for(int j = 0; j < (ia!=null?ia.Length:0); j++) {
            o = ia[j];
            // Each attribute's ID maps to the method; a later method with the same ID in the same
            // type replaces the earlier entry.
            methodsById[((Borland.Delphi.System.MessageMethodAttribute)o).ID] = Method;
          }
        }
      }
    }
    // Looks only for a public instance DefaultHandler declared by this type and keeps it only with
    // exactly one parameter; Type.GetMethod throws AmbiguousMatchException if several overloads
    // exist.
    defaultHandler = ClassType.GetMethod("DefaultHandler", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
    if(defaultHandler!=null) {
      ParameterInfo[] p = defaultHandler.GetParameters();
      if((p != null ? p.Length : 0) != 1) defaultHandler = null;
    }
  }

  /// <summary>
  /// A null result tells Dispatch to move on to the base type.
  /// </summary>
  public MethodInfo FindMethod(int ID)
  {
    return LookupMethod(ID);
  }
  public MethodInfo GetDefaultHandler()
  {
    return defaultHandler;
  }
  /// <summary>
  /// This and the members below are the TObject-style set with Get-prefixed names; class-level
  /// members take the metaclass as Self and cast it to ClassReference for TObjectHelper.
  /// </summary>
  public void Free()
  {
    Borland.Delphi.System.TObjectHelper.Free(this);
  }
  /// <summary>
  /// Tags the returned ClassReference with the TClass alias.
  /// </summary>
  [return : Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
  public Borland.Delphi.System.ClassReference GetClassType()
  {
    return Borland.Delphi.System.TObjectHelper.ClassType((object)this);
  }
  public static string GetClassName(MessageDispatchTableMetaclass Self)
  {
    return Borland.Delphi.System.TObjectHelper.ClassName((Borland.Delphi.System.ClassReference)Self);
  }
  public static bool ClassNameIs(MessageDispatchTableMetaclass Self, [In] string Name)
  {
    return Borland.Delphi.System.TObjectHelper.ClassNameIs((Borland.Delphi.System.ClassReference)Self, Name);
  }
  [return : Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
  public static Borland.Delphi.System.ClassReference GetClassParent(MessageDispatchTableMetaclass Self)
  {
    return Borland.Delphi.System.TObjectHelper.ClassParent((Borland.Delphi.System.ClassReference)Self);
  }
  public static Type GetClassInfo(MessageDispatchTableMetaclass Self)
  {
    return Borland.Delphi.System.TObjectHelper.ClassInfo((Borland.Delphi.System.ClassReference)Self);
  }
  public static bool InheritsFrom(MessageDispatchTableMetaclass Self, Borland.Delphi.System.ClassReference AClass)
  {
    return Borland.Delphi.System.TObjectHelper.InheritsFrom((Borland.Delphi.System.ClassReference)Self, AClass);
  }
  public static MemberInfo GetMethodAddress(MessageDispatchTableMetaclass Self, [In] string AName)
  {
    return Borland.Delphi.System.TObjectHelper.MethodAddress((Borland.Delphi.System.ClassReference)Self, AName);
  }
  public static string GetMethodName(MessageDispatchTableMetaclass Self, MemberInfo ACode)
  {
    return Borland.Delphi.System.TObjectHelper.MethodName((Borland.Delphi.System.ClassReference)Self, ACode);
  }
  public object GetFieldAddress([In] string AName)
  {
    return Borland.Delphi.System.TObjectHelper.FieldAddress((object)this, AName);
  }
  public void Dispatch(ref object Message)
  {
    Borland.Delphi.System.TObjectHelper.Dispatch((object)this, ref Message);
  }
  static MessageDispatchTable() { RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);}

	/// <summary>
	/// CreateInstance takes a Type because the constructor needs the class whose methods it
	/// indexes.
	/// </summary>
	[CLSCompliant(false), ComVisible(false)]
	protected internal class MessageDispatchTableMetaclass : Borland.Delphi.System.ClassReference {
	  public static MessageDispatchTable.MessageDispatchTableMetaclass Instance;
	  public MessageDispatchTableMetaclass() {this.FInstanceTypeHandle = typeof(MessageDispatchTable).TypeHandle;}
	  static MessageDispatchTableMetaclass() {
	    Instance = new MessageDispatchTable.MessageDispatchTableMetaclass();
	    RuntimeHelpers.RunClassConstructor(typeof(MessageDispatchTable).TypeHandle);
	  }
	  public virtual object CreateInstance(Type ClassType) { return new MessageDispatchTable(ClassType); }
	}
}
/// <summary>
/// Carries only the TObject-style forwarding members and a parameterless constructor, with a
/// metaclass whose CreateInstance returns a new RootObject.
/// </summary>
internal class RootObject {
  public void Free()
  {
    Borland.Delphi.System.TObjectHelper.Free(this);
  }
  [return : Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
  public Borland.Delphi.System.ClassReference GetClassType()
  {
    return Borland.Delphi.System.TObjectHelper.ClassType((object)this);
  }
  public static string GetClassName(RootObjectMetaclass Self)
  {
    return Borland.Delphi.System.TObjectHelper.ClassName((Borland.Delphi.System.ClassReference)Self);
  }
  public static bool ClassNameIs(RootObjectMetaclass Self, [In] string Name)
  {
    return Borland.Delphi.System.TObjectHelper.ClassNameIs((Borland.Delphi.System.ClassReference)Self, Name);
  }
  [return : Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
  public static Borland.Delphi.System.ClassReference GetClassParent(RootObjectMetaclass Self)
  {
    return Borland.Delphi.System.TObjectHelper.ClassParent((Borland.Delphi.System.ClassReference)Self);
  }
  public static Type GetClassInfo(RootObjectMetaclass Self)
  {
    return Borland.Delphi.System.TObjectHelper.ClassInfo((Borland.Delphi.System.ClassReference)Self);
  }
  public static bool InheritsFrom(RootObjectMetaclass Self, Borland.Delphi.System.ClassReference AClass)
  {
    return Borland.Delphi.System.TObjectHelper.InheritsFrom((Borland.Delphi.System.ClassReference)Self, AClass);
  }
  public static MemberInfo GetMethodAddress(RootObjectMetaclass Self, [In] string AName)
  {
    return Borland.Delphi.System.TObjectHelper.MethodAddress((Borland.Delphi.System.ClassReference)Self, AName);
  }
  public static string GetMethodName(RootObjectMetaclass Self, MemberInfo ACode)
  {
    return Borland.Delphi.System.TObjectHelper.MethodName((Borland.Delphi.System.ClassReference)Self, ACode);
  }
  public object GetFieldAddress([In] string AName)
  {
    return Borland.Delphi.System.TObjectHelper.FieldAddress((object)this, AName);
  }
  public void Dispatch(ref object Message)
  {
    Borland.Delphi.System.TObjectHelper.Dispatch((object)this, ref Message);
  }
  static RootObject() { RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);}
  public RootObject() {}
	[CLSCompliant(false), ComVisible(false)]
	protected internal class RootObjectMetaclass : Borland.Delphi.System.ClassReference {
	  public static RootObject.RootObjectMetaclass Instance;
	  public RootObjectMetaclass() {this.FInstanceTypeHandle = typeof(RootObject).TypeHandle;}
	  static RootObjectMetaclass() {
	    Instance = new RootObject.RootObjectMetaclass();
	    RuntimeHelpers.RunClassConstructor(typeof(RootObject).TypeHandle);
	  }
	  public virtual object CreateInstance() { return new RootObject(); }
	}
}
