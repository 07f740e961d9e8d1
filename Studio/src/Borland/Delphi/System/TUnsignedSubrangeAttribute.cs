/*
 * TUnsignedSubrangeAttribute is an enum-only TSubrangeAttribute that records unsigned bounds and a
 * base type, widening uint arguments to ulong. The parameterless constructor leaves the bounds at
 * 0 and the base type null. The nested factory derives from TSubrangeAttribute's metaclass,
 * records this type's handle and links FClassParent to the parent metaclass Instance. Its
 * CreateInstance overloads mirror each constructor, and the parameterless one overrides the
 * parent's so that it produces this subclass.
 */
using System;

namespace Borland.Delphi.System
{
    [AttributeUsageAttribute(AttributeTargets.Enum)]
    public class TUnsignedSubrangeAttribute : TSubrangeAttribute
    {
        private ulong FMinValue;
        private ulong FMaxValue;
        private Type FBaseType;

        /// <summary>
        /// The bounds are not checked against each other or against ABaseType, so a minimum above
        /// the maximum is kept as given.
        /// </summary>
        public TUnsignedSubrangeAttribute(uint AMinValue, uint AMaxValue, Type ABaseType)
        {
            FMinValue = AMinValue;
            FMaxValue = AMaxValue;
            FBaseType = ABaseType;
        }

        public TUnsignedSubrangeAttribute(ulong AMinValue, ulong AMaxValue, Type ABaseType)
        {
            FMinValue = AMinValue;
            FMaxValue = AMaxValue;
            FBaseType = ABaseType;
        }

        public TUnsignedSubrangeAttribute()
        {
        }

        [global::System.ComponentModel.Browsable(false)]
        public ulong MinValue
        {
            get { return FMinValue; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public ulong MaxValue
        {
            get { return FMaxValue; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public Type BaseType
        {
            get { return FBaseType; }
        }

        [CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public class UnsignedSubrangeAttributeFactory : TSubrangeAttribute.TSubrangeAttributeMetaclass
        {
            public static UnsignedSubrangeAttributeFactory Instance = new UnsignedSubrangeAttributeFactory();

            public UnsignedSubrangeAttributeFactory()
            {
                FInstanceTypeHandle = typeof(TUnsignedSubrangeAttribute).TypeHandle;
                // Linking to the parent metaclass Instance lets this factory stand in wherever the
                // base subrange factory is expected. That parent Instance must already exist when
                // this static Instance is built.
                FClassParent = TSubrangeAttribute.TSubrangeAttributeMetaclass.Instance;
            }

            public virtual object CreateInstance(uint AMinValue, uint AMaxValue, Type ABaseType)
            {
                return new TUnsignedSubrangeAttribute(AMinValue, AMaxValue, ABaseType);
            }

            public virtual object CreateInstance(ulong AMinValue, ulong AMaxValue, Type ABaseType)
            {
                return new TUnsignedSubrangeAttribute(AMinValue, AMaxValue, ABaseType);
            }

            /// <summary>
            /// Overrides the parent factory's parameterless creation, so callers holding the base
            /// metaclass get an unsigned attribute.
            /// </summary>
            public override object CreateInstance()
            {
                return new TUnsignedSubrangeAttribute();
            }
        }
    }
}
