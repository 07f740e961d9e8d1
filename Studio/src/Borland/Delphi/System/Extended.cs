/*
 * GetImplType reports double as the type that Extended stands for.
 */
using System;

namespace Borland.Delphi.System
{
    public class Extended : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            return typeof(Double);
        }
    }
}
