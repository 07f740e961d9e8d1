/*
 * Defines EPropertyError, the base of the property exception types, two type-info exceptions below
 * it, and a helper exposing type information for System.Type values. EPropertyError pairs with a
 * nested creator class whose CreateInstance overloads build it. It also adds members declared new
 * that forward to ExceptionHelper and TObjectHelper, passing the creator as Self for class-level
 * calls. TTypeInfoHelper gets a type's name and kind from Unit and builds TTypeData objects
 * lazily, keeping them in Unit.classTypeInfoCache for reuse. Its instance members read the wrapped
 * FInstance as a Type and route to the static ones.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;

namespace Borland.Vcl.TypInfo
{
    public class EPropertyTypeInfoError : EPropertyError
    {
        /// <summary>
        /// Creator type for EPropertyTypeInfoError
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class EPropertyTypeInfoErrorClass : EPropertyError.EPropertyErrorClass
        {
            /// <summary>
            /// Overrides return EPropertyTypeInfoError, so the factory methods declared on
            /// EPropertyErrorClass yield this subtype.
            /// </summary>
            public override object CreateInstance()
            {
                return new EPropertyTypeInfoError();
            }

            public override object CreateInstance(string message)
            {
                return new EPropertyTypeInfoError(message);
            }

            public override object CreateInstance(string message, global::System.Exception innerException)
            {
                return new EPropertyTypeInfoError(message, innerException);
            }

            /// <summary>
            /// Named PropertyTypeInfoErrorMeta, without the leading E used by the other Meta
            /// fields. EPropertyTypeInfoIndexErrorClass refers to it by this name.
            /// </summary>
            public static EPropertyTypeInfoErrorClass PropertyTypeInfoErrorMeta = new EPropertyTypeInfoErrorClass();

            public EPropertyTypeInfoErrorClass()
            {
                FInstanceTypeHandle = typeof (EPropertyTypeInfoError).TypeHandle;
                // Reading EPropertyErrorMeta triggers EPropertyErrorClass's type initializer, so
                // the parent exists before it is linked.
                FClassParent = EPropertyError.EPropertyErrorClass.EPropertyErrorMeta;
            }

            static EPropertyTypeInfoErrorClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (EPropertyTypeInfoError).TypeHandle);
            }
        }

        #region Ctor/Dtor
        static EPropertyTypeInfoError()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.TypInfo.Unit).TypeHandle);
        }

        public EPropertyTypeInfoError()
        {
        }

        public EPropertyTypeInfoError(string message) : base(message)
        {
        }

        public EPropertyTypeInfoError(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}

namespace Borland.Vcl.TypInfo
{
    /// <summary>
    /// Root of the property exception hierarchy, deriving directly from System.Exception. Every
    /// creator in these files links up, directly or through its parents, to EPropertyErrorMeta.
    /// </summary>
    public class EPropertyError : global::System.Exception
    {
        /// <summary>
        /// Creator type for EPropertyError
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class EPropertyErrorClass : ClassReference
        {
            /// <summary>
            /// Root creator. Its constructor sets only FInstanceTypeHandle and leaves FClassParent
            /// as the ClassReference base leaves it.
            /// </summary>
            public static EPropertyErrorClass EPropertyErrorMeta = new EPropertyErrorClass();

            public EPropertyErrorClass()
            {
                FInstanceTypeHandle = typeof (EPropertyError).TypeHandle;
            }

            static EPropertyErrorClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (EPropertyError).TypeHandle);
            }

            /// <summary>
            /// Virtual so each subclass creator returns its own exception type. An
            /// EPropertyErrorClass variable holding a subclass's meta object therefore builds the
            /// subclass.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new EPropertyError();
            }

            public virtual object CreateInstance(string message)
            {
                return new EPropertyError(message);
            }

            public virtual object CreateInstance(string message, global::System.Exception innerException)
            {
                return new EPropertyError(message, innerException);
            }
        }

        #region Static

        /// <summary>
        /// Class-level constructors take the creator as Self and pass it, with the message and
        /// arguments, to ExceptionHelper. Args is a params array, so callers list format arguments
        /// inline.
        /// </summary>
        public static new global::System.Exception CreateFmt(EPropertyErrorClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }

        public static new global::System.Exception CreateHelp(EPropertyErrorClass Self, [global::System.Runtime.InteropServices.In] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        /// <summary>
        /// Unlike CreateFmt, Args is not params here, so callers pass an explicit array followed by
        /// the help context.
        /// </summary>
        public static new global::System.Exception CreateFmtHelp(
            EPropertyErrorClass Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        /// <summary>
        /// Declared new, these hide same-named inherited members and forward to ExceptionHelper or
        /// TObjectHelper with this instance as the target.
        /// </summary>
        public new int HResult()
        {
            return ExceptionHelper.HResult(this);
        }

        public new void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof (TClass))]
        public new ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static class queries take the creator as Self and forward it unchanged to TObjectHelper.
        /// </summary>
        public static new string ClassName(EPropertyErrorClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static new bool ClassNameIs(EPropertyErrorClass Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof (TClass))]
        public static new ClassReference ClassParent(EPropertyErrorClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static new global::System.Type ClassInfo(EPropertyErrorClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static new bool InheritsFrom(EPropertyErrorClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static new global::System.Reflection.MemberInfo MethodAddress(EPropertyErrorClass Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static new string MethodName(EPropertyErrorClass Self, global::System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Field lookup and message dispatch forward to TObjectHelper with this instance. Message
        /// is passed by ref so the helper can change it.
        /// </summary>
        public new object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public new void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion

        #region Ctor/Dtor
        /// <summary>
        /// Runs the TypInfo Unit's initializer on first use of EPropertyError.
        /// </summary>
        static EPropertyError()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.TypInfo.Unit).TypeHandle);
        }

        public EPropertyError()
        {
        }

        public EPropertyError(string message) : base(message)
        {
        }

        public EPropertyError(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}

namespace Borland.Vcl.TypInfo
{
    /// <summary>
    /// Index variant of the type-info error. Walking FClassParent from its creator gives the
    /// type-info error's creator, then EPropertyErrorMeta.
    /// </summary>
    public class EPropertyTypeInfoIndexError : EPropertyTypeInfoError
    {
        /// <summary>
        /// Creator type for EPropertyTypeInfoIndexError
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class EPropertyTypeInfoIndexErrorClass : EPropertyTypeInfoError.EPropertyTypeInfoErrorClass
        {
            public override object CreateInstance()
            {
                return new EPropertyTypeInfoIndexError();
            }

            public override object CreateInstance(string message)
            {
                return new EPropertyTypeInfoIndexError(message);
            }

            public override object CreateInstance(string message, global::System.Exception innerException)
            {
                return new EPropertyTypeInfoIndexError(message, innerException);
            }

            public static EPropertyTypeInfoIndexErrorClass EPropertyTypeInfoIndexErrorMeta = new EPropertyTypeInfoIndexErrorClass();

            public EPropertyTypeInfoIndexErrorClass()
            {
                FInstanceTypeHandle = typeof (EPropertyTypeInfoIndexError).TypeHandle;
                FClassParent = EPropertyTypeInfoError.EPropertyTypeInfoErrorClass.PropertyTypeInfoErrorMeta;
            }

            static EPropertyTypeInfoIndexErrorClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (EPropertyTypeInfoIndexError).TypeHandle);
            }
        }

        #region Ctor/Dtor
        static EPropertyTypeInfoIndexError()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.TypInfo.Unit).TypeHandle);
        }

        public EPropertyTypeInfoIndexError()
        {
        }

        public EPropertyTypeInfoIndexError(string message) : base(message)
        {
        }

        public EPropertyTypeInfoIndexError(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}

namespace Borland.Vcl.TypInfo
{
    [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
    public class TTypeInfoHelper : TClassHelperBase
    {
        #region Static
        /// <summary>
        /// Name and kind come from Unit routines. Kind below is only an alias of TypeKind.
        /// </summary>
        public static string DelphiTypeName(global::System.Type Self)
        {
            return Unit.GetDelphiTypeName(Self);
        }

        public static TTypeKind TypeKind(global::System.Type Self)
        {
            return Unit.KindOf(Self);
        }

        /// <summary>
        /// Lazy cache keyed by the Type. The as cast turns any cached value that is not a
        /// TTypeData, including null, into null. In that case a new TTypeData is built from Self
        /// and stored under the same key, replacing what was there. So the first call for a given
        /// type builds and stores one, and later calls return that same object.
        /// </summary>
        public static TTypeData TypeData(global::System.Type Self)
        {
            object LTypeData = Unit.classTypeInfoCache[Self] as TTypeData;
            if (LTypeData == null)
            {
                LTypeData = new TTypeData(Self);
                Unit.classTypeInfoCache[Self] = LTypeData;
            }

            return (TTypeData) LTypeData;
        }

        public static TTypeKind Kind(global::System.Type Self)
        {
            return TypeKind(Self);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Instance members read FInstance as a Type. If it holds anything else, the as cast passes
        /// null to the static member.
        /// </summary>
        internal TTypeKind KindOfInstance()
        {
            return Kind(FInstance as global::System.Type);
        }
        #endregion

        internal TTypeData TypeDataOfInstance()
        {
            return TypeData(FInstance as global::System.Type);
        }

        internal TTypeKind TypeKindOfInstance()
        {
            return TypeKind(FInstance as global::System.Type);
        }

        internal string DelphiTypeNameOfInstance()
        {
            return DelphiTypeName(FInstance as global::System.Type);
        }
    }
}
