/*
 * ERangeError is an ArithmeticException for range failures, with the three usual constructor
 * forms. Its nested factory is a ClassReference that records the type handle and builds instances
 * through CreateInstance overloads that match the constructors. A shared static Instance serves
 * callers.
 */
using System;

namespace Borland.Delphi.System
{
    public class ERangeError : ArithmeticException
    {
        public ERangeError()
        {
        }

        public ERangeError(string message) : base(message)
        {
        }

        public ERangeError(string message, Exception innerException) : base(message, innerException)
        {
        }

        [global::System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class ERangeErrorFactory : ClassReference
        {
            public static ERangeErrorFactory Instance = new ERangeErrorFactory();

            public ERangeErrorFactory()
            {
                // FInstanceTypeHandle ties this factory to the exception type it produces.
                FInstanceTypeHandle = typeof(ERangeError).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                return new ERangeError();
            }

            public virtual object CreateInstance(string message)
            {
                return new ERangeError(message);
            }

            public virtual object CreateInstance(string message, Exception innerException)
            {
                return new ERangeError(message, innerException);
            }
        }
    }
}
