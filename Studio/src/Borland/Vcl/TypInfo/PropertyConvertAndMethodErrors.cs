/*
 * Declares property-conversion and method-property exceptions in a hierarchy under EPropertyError.
 * EPropertyConvertError and EMethodPropertyError derive from it, and EMethodPropertyAccessError
 * derives from EMethodPropertyError. Each exception has a nested creator class that mirrors this
 * hierarchy, records the type handle of the exception it builds and links to its parent's creator
 * through FClassParent. Each creator also overrides the three CreateInstance overloads, so code
 * holding only a creator gets the matching exception with no message, a message, or a message and
 * inner exception. Static constructors chain so that using an exception or its creator first runs
 * the TypInfo Unit's type initializer.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;

namespace Borland.Vcl.TypInfo
{
    /// <summary>
    /// Exceptions
    /// </summary>
    public class EPropertyConvertError : EPropertyError
    {
        /// <summary>
        /// Creator type for EPropertyConvertError
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class EPropertyConvertErrorClass : EPropertyError.EPropertyErrorClass
        {
            /// <summary>
            /// Shared creator instance. Static field initializers run before the static constructor
            /// body, so this object exists before the exception's initializer is forced.
            /// </summary>
            public static EPropertyConvertErrorClass EPropertyConvertErrorMeta = new EPropertyConvertErrorClass();

            public EPropertyConvertErrorClass()
            {
                FInstanceTypeHandle = typeof (EPropertyConvertError).TypeHandle;
                // Reading the parent creator's static field triggers that class's type
                // initializer, so the parent meta object exists before it is linked here.
                FClassParent = EPropertyError.EPropertyErrorClass.EPropertyErrorMeta;
            }

            /// <summary>
            /// Forces EPropertyConvertError's static constructor, which in turn runs the TypInfo
            /// Unit's initializer.
            /// </summary>
            static EPropertyConvertErrorClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (EPropertyConvertError).TypeHandle);
            }

            /// <summary>
            /// Each overload matches one exception constructor. A caller holding this creator as an
            /// EPropertyErrorClass therefore gets an EPropertyConvertError rather than the base
            /// type.
            /// </summary>
            public override object CreateInstance()
            {
                return new EPropertyConvertError();
            }

            public override object CreateInstance(string message)
            {
                return new EPropertyConvertError(message);
            }

            public override object CreateInstance(string message, global::System.Exception innerException)
            {
                return new EPropertyConvertError(message, innerException);
            }
        }

        #region Ctor/Dtor
        /// <summary>
        /// Runs the TypInfo Unit's type initializer the first time this exception type is used.
        /// </summary>
        static EPropertyConvertError()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.TypInfo.Unit).TypeHandle);
        }

        public EPropertyConvertError()
        {
        }

        /// <summary>
        /// Message and inner exception pass unchanged to EPropertyError.
        /// </summary>
        public EPropertyConvertError(string message) : base(message)
        {
        }

        public EPropertyConvertError(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}

namespace Borland.Vcl.TypInfo
{
    /// <summary>
    /// Middle level of the method-property branch. EMethodPropertyAccessError narrows it further.
    /// </summary>
    public class EMethodPropertyError : EPropertyError
    {
        /// <summary>
        /// Creator type for EMethodPropertyError
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class EMethodPropertyErrorClass : EPropertyError.EPropertyErrorClass
        {
            public static EMethodPropertyErrorClass EMethodPropertyErrorMeta = new EMethodPropertyErrorClass();

            public EMethodPropertyErrorClass()
            {
                FInstanceTypeHandle = typeof (EMethodPropertyError).TypeHandle;
                // Links one step up, to EPropertyError's creator, the same parent the
                // convert-error creator uses.
                FClassParent = EPropertyError.EPropertyErrorClass.EPropertyErrorMeta;
            }

            static EMethodPropertyErrorClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (EMethodPropertyError).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new EMethodPropertyError();
            }

            public override object CreateInstance(string message)
            {
                return new EMethodPropertyError(message);
            }

            public override object CreateInstance(string message, global::System.Exception innerException)
            {
                return new EMethodPropertyError(message, innerException);
            }
        }

        #region Ctor/Dtor
        static EMethodPropertyError()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.TypInfo.Unit).TypeHandle);
        }

        public EMethodPropertyError()
        {
        }

        public EMethodPropertyError(string message) : base(message)
        {
        }

        public EMethodPropertyError(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}

namespace Borland.Vcl.TypInfo
{
    public class EMethodPropertyAccessError : EMethodPropertyError
    {
        /// <summary>
        /// Creator type for EMethodPropertyAccessError
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisible(false)] [CLSCompliant(false)]
        public class EMethodPropertyAccessErrorClass : EMethodPropertyError.EMethodPropertyErrorClass
        {
            /// <summary>
            /// Shared creator for the deepest class in this file.
            /// </summary>
            public static EMethodPropertyAccessErrorClass EMethodPropertyAccessErrorMeta = new EMethodPropertyAccessErrorClass();

            public EMethodPropertyAccessErrorClass()
            {
                FInstanceTypeHandle = typeof (EMethodPropertyAccessError).TypeHandle;
                // Parent is EMethodPropertyError's creator. Walking FClassParent from here passes
                // EMethodPropertyErrorMeta and then reaches EPropertyErrorMeta in two steps.
                FClassParent = EMethodPropertyError.EMethodPropertyErrorClass.EMethodPropertyErrorMeta;
            }

            static EMethodPropertyAccessErrorClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof (EMethodPropertyAccessError).TypeHandle);
            }

            /// <summary>
            /// These overrides replace EMethodPropertyErrorClass's, so code typed to either
            /// ancestor creator builds this exception when it holds this meta object.
            /// </summary>
            public override object CreateInstance()
            {
                return new EMethodPropertyAccessError();
            }

            public override object CreateInstance(string message)
            {
                return new EMethodPropertyAccessError(message);
            }

            public override object CreateInstance(string message, global::System.Exception innerException)
            {
                return new EMethodPropertyAccessError(message, innerException);
            }
        }

        #region Ctor/Dtor
        static EMethodPropertyAccessError()
        {
            RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.TypInfo.Unit).TypeHandle);
        }

        public EMethodPropertyAccessError()
        {
        }

        public EMethodPropertyAccessError(string message) : base(message)
        {
        }

        public EMethodPropertyAccessError(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}
