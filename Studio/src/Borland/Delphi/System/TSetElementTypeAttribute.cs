/*
 * TSetElementTypeAttribute marks a struct with a set element type, which it stores once and
 * exposes read-only. Its nested factory records the attribute's type handle and builds instances
 * from an element Type through CreateInstance, mirroring the constructor. It keeps a shared static
 * Instance.
 */
using System;

namespace Borland.Delphi.System
{
    [AttributeUsageAttribute(AttributeTargets.Struct)]
    public class TSetElementTypeAttribute : Attribute
    {
        private Type FElementType;

        public TSetElementTypeAttribute(Type AElementType)
        {
            // The value is stored as given, with no null check.
            FElementType = AElementType;
        }

        /// <summary>
        /// Browsable(false) hides the property from designer property grids.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public Type ElementType
        {
            get { return FElementType; }
        }

        [global::System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class SetElementTypeAttributeFactory : ClassReference
        {
            public static SetElementTypeAttributeFactory Instance = new SetElementTypeAttributeFactory();

            public SetElementTypeAttributeFactory()
            {
                FInstanceTypeHandle = typeof(TSetElementTypeAttribute).TypeHandle;
            }

            public virtual object CreateInstance(Type AElementType)
            {
                return new TSetElementTypeAttribute(AElementType);
            }
        }
    }
}
