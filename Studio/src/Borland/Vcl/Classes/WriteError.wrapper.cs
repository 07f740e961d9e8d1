/*
 * Defines the exception raised for write failures, mirroring the read-error wrapper. EWriteError
 * carries the three standard exception constructors. Its nested class info stores the type handle
 * and parent info, and each CreateInstance overload returns a new EWriteError. Type initialization
 * of either class forces Unit's static constructor.
 */
using System;

namespace Borland.Vcl.Classes
{
    public class EWriteError : EFilerError
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class EWriteErrorClassInfo : EFilerError.EFilerErrorClass
        {
            /// <summary>
            /// Shared instance. Its initializer runs before the static constructor body below.
            /// </summary>
            public static EWriteError.EWriteErrorClassInfo Instance6 = new EWriteError.EWriteErrorClassInfo();
            public EWriteErrorClassInfo()
            {
                FInstanceTypeHandle = typeof(EWriteError).TypeHandle;
                // Uses Instance4 as the parent, the same parent the read-error info uses.
                FClassParent = Instance4;
            }
            static EWriteErrorClassInfo()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EWriteError).TypeHandle);
            }
            public override object CreateInstance()
            {
                return new EWriteError();
            }
            public override object CreateInstance(System.String message)
            {
                return new EWriteError(message);
            }
            public override object CreateInstance(System.String message, System.Exception innerException)
            {
                return new EWriteError(message, innerException);
            }
        }
        static EWriteError()
        {
            // Runs Unit's static constructor, so Unit's static initialization has completed before
            // any EWriteError is built.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Classes.Unit).TypeHandle);
        }
        public EWriteError() : 
                base()
        {
        }
        public EWriteError(System.String message) : 
                base(message)
        {
        }
        public EWriteError(System.String message, System.Exception innerException) : 
                base(message, innerException)
        {
        }
    }
}
