/*
 * Defines the exception raised for read failures, plus a nested class-info object. The class-info
 * object stores the exception's type handle and parent class info, and builds new instances
 * through three CreateInstance overloads that mirror the three constructors. Initializing either
 * type forces the static constructor of Unit to run first.
 */
using System;

namespace Borland.Vcl.Classes
{
    public class EReadError : EFilerError
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class EReadErrorClassInfo : EFilerError.EFilerErrorClass
        {
            /// <summary>
            /// Single shared instance. Its field initializer runs before the static constructor
            /// body below.
            /// </summary>
            public static EReadError.EReadErrorClassInfo Instance5 = new EReadError.EReadErrorClassInfo();
            public EReadErrorClassInfo()
            {
                FInstanceTypeHandle = typeof(EReadError).TypeHandle;
                // Records Instance4 as the parent class info of this one.
                FClassParent = Instance4;
            }
            static EReadErrorClassInfo()
            {
                // Forces EReadError's static constructor, and through it Unit's, to run whenever
                // this info class is initialized.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EReadError).TypeHandle);
            }
            public override object CreateInstance()
            {
                return new EReadError();
            }
            public override object CreateInstance(System.String message)
            {
                return new EReadError(message);
            }
            public override object CreateInstance(System.String message, System.Exception innerException)
            {
                return new EReadError(message, innerException);
            }
        }
        static EReadError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Classes.Unit).TypeHandle);
        }
        public EReadError() : 
                base()
        {
        }
        public EReadError(System.String message) : 
                base(message)
        {
        }
        public EReadError(System.String message, System.Exception innerException) : 
                base(message, innerException)
        {
        }
    }
}
