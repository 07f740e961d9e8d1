/*
 * Builds and inspects exceptions through class references. ExceptionHelper creates an exception of
 * the referenced class by looking up its one-string constructor through reflection, formatting the
 * message first when asked. It stores a numeric help context as text in Exception.HelpLink.
 * EOSError is an exception type whose static and instance members forward to ExceptionHelper and
 * TObjectHelper, and its nested metaclass supplies a shared Instance plus factories matching its
 * three constructors.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.SysUtils
{
    [ComVisible(false), CLSCompliant(false)]
    public class ExceptionHelper : TObjectHelper
    {
        /// <summary>
        /// Parses HelpLink as an integer. A missing or non-numeric value reads as 0 through
        /// StrToIntDef's default.
        /// </summary>
        internal static int ReadHelpContext(System.Exception E)
        {
            return SysUtils.Unit.StrToIntDef(E.HelpLink, 0);
        }
        /// <summary>
        /// Overwrites any existing HelpLink text with the decimal context, because the help link
        /// and the help context share one field.
        /// </summary>
        internal static void WriteHelpContext(System.Exception E, int AHelpContext)
        {
            E.HelpLink = SysUtils.Unit.IntToStr(AHelpContext);
        }
        [SpecialName]
        public static int get_HelpContext(System.Exception Self)
        {
            return ReadHelpContext(Self);
        }
        [SpecialName]
        public static void set_HelpContext(System.Exception Self, int AHelpContext)
        {
            WriteHelpContext(Self, AHelpContext);
        }
        internal static System.Exception CreateException(ClassReference ExceptClass, [In]string Msg)
        {
            // Looks for a public constructor that takes one string on the class's runtime type. If
            // the class has none, a plain System.Exception carries the message instead, so the
            // result need not be of the requested class.
            ConstructorInfo Ctor = TObjectHelper.ClassInfo(ExceptClass).GetConstructor(new Type[] { typeof(string) });
            if (Ctor != null)
                return Ctor.Invoke(new object[] { Msg }) as System.Exception;
            else
                return new System.Exception(Msg);
        }
        public static System.Exception CreateFmt(ClassReference Self, [In]string Msg, [In]params object[] Args)
        {
            // Msg is a format string filled from Args. For example, TList.Error passes its index
            // as the only argument.
            return CreateException(Self, SysUtils.Unit.Format(Msg, Args));
        }
        public static System.Exception CreateHelp(ClassReference Self, [In]string Msg, int AHelpContext)
        {
            // The help context is written into HelpLink after construction, since the constructor
            // only takes the message.
            System.Exception E = CreateException(Self, Msg);
            set_HelpContext(E, AHelpContext);
            return E;
        }
        public static System.Exception CreateFmtHelp(ClassReference Self, [In]string Msg, [In]object[] Args, int AHelpContext)
        {
            System.Exception E = CreateException(Self, SysUtils.Unit.Format(Msg, Args));
            set_HelpContext(E, AHelpContext);
            return E;
        }
        public static int HResult(System.Exception Self)
        {
            // Reads the non-public instance HResult property of the exception's runtime class
            // through reflection. It returns -1 when that lookup finds nothing.
            PropertyInfo Prop = TObjectHelper.ClassInfo(Borland.Delphi.System.Unit.GetMetaFromObject(Self)).GetProperty("HResult", BindingFlags.Instance | BindingFlags.NonPublic);
            if (Prop == null)
                return -1;
            else
                return Convert.ToInt32(Prop.GetValue(Self, null));
        }
        /// <summary>
        /// These instance forms act on FInstance cast with as, so an instance that is not an
        /// Exception arrives as null.
        /// </summary>
        internal int GetHResult()
        {
            return HResult(FInstance as System.Exception);
        }
        internal void SetHelpContext(int AHelpContext)
        {
            WriteHelpContext(FInstance as System.Exception, AHelpContext);
        }
        internal int GetHelpContext()
        {
            return ReadHelpContext(FInstance as System.Exception);
        }
    }

    public class EOSError : System.Exception
    {
        /// <summary>
        /// Unsigned error code; no member of this class sets it.
        /// </summary>
        public System.UInt32 ErrorCode;

        /// <summary>
        /// Passing the metaclass as Self lets ExceptionHelper find EOSError's string constructor
        /// and build an EOSError.
        /// </summary>
        public static System.Exception CreateFmt(EOSErrorMetaclass Self, [In]string Msg, [In]params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        public static System.Exception CreateHelp(EOSErrorMetaclass Self, [In]string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        public static System.Exception CreateFmtHelp(EOSErrorMetaclass Self, [In]string Msg, [In]object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        public int HResult()
        {
            return ExceptionHelper.HResult(this);
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(EOSErrorMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(EOSErrorMetaclass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(EOSErrorMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static System.Type ClassInfo(EOSErrorMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(EOSErrorMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static System.Reflection.MemberInfo MethodAddress(EOSErrorMetaclass Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(EOSErrorMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static EOSError()
        {
            // Runs this namespace's Unit static constructor before EOSError is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public EOSError() : base() {}
        public EOSError(string message) : base(message) {}
        public EOSError(string message, System.Exception innerException) : base(message, innerException) {}

        [CLSCompliant(false), ComVisible(false)]
        public class EOSErrorMetaclass : ClassReference
        {
            public static EOSErrorMetaclass Instance;

            public EOSErrorMetaclass()
            {
                FInstanceTypeHandle = typeof(EOSError).TypeHandle;
            }

            static EOSErrorMetaclass()
            {
                // The shared Instance is created first; then EOSError's static constructor is
                // forced to run.
                Instance = new EOSErrorMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EOSError).TypeHandle);
            }
            /// <summary>
            /// The CreateInstance overloads match the three constructors one to one.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new EOSError();
            }
            public virtual object CreateInstance(string message)
            {
                return new EOSError(message);
            }
            public virtual object CreateInstance(string message, System.Exception innerException)
            {
                return new EOSError(message, innerException);
            }
        }
    }
}
