using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl.TypInfo
{
    public class EMethodPropertyDelegateError : EPropertyError
    {
        [ComVisible(false)] [CLSCompliant(false)]
        public class MethodPropertyDelegateErrorKind : EPropertyError.EPropertyErrorClass
        {
            public static MethodPropertyDelegateErrorKind Instance = new MethodPropertyDelegateErrorKind();

            public MethodPropertyDelegateErrorKind()
            {
                FInstanceTypeHandle = typeof(EMethodPropertyDelegateError).TypeHandle;
                FClassParent = EPropertyError.EPropertyErrorClass.EPropertyErrorMeta;
            }

            static MethodPropertyDelegateErrorKind() { RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyDelegateError).TypeHandle); }

            public override object CreateInstance() { return new EMethodPropertyDelegateError(); }
            public override object CreateInstance(string message) { return new EMethodPropertyDelegateError(message); }
            public override object CreateInstance(string message, Exception innerException) { return new EMethodPropertyDelegateError(message, innerException); }
        }

        static EMethodPropertyDelegateError() { RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TypInfo.Unit).TypeHandle); }
        public EMethodPropertyDelegateError() { }
        public EMethodPropertyDelegateError(string message) : base(message) { }
        public EMethodPropertyDelegateError(string message, Exception innerException) : base(message, innerException) { }
    }
}
