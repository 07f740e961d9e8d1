/*
 * TSignedSubrangeAttribute is an enum-only TSubrangeAttribute that records signed bounds and a
 * base type, widening int arguments to long. The parameterless constructor leaves the bounds at 0
 * and the base type null. The nested factory derives from TSubrangeAttribute's metaclass, records
 * this type's handle and links FClassParent to the parent metaclass Instance. Its CreateInstance
 * overloads mirror each constructor, and the parameterless one overrides the parent's so that it
 * produces this subclass.
 */
using System;

namespace Borland.Delphi.System
{
    [AttributeUsageAttribute(AttributeTargets.Enum)]
    public class TSignedSubrangeAttribute : TSubrangeAttribute
    {
        private long FMinValue;
        private long FMaxValue;
        private Type FBaseType;

        /// <summary>
        /// The bounds are not checked against each other or against ABaseType, so a minimum above
        /// the maximum is kept as given.
        /// </summary>
        public TSignedSubrangeAttribute(int AMinValue, int AMaxValue, Type ABaseType)
        {
            FMinValue = AMinValue;
            FMaxValue = AMaxValue;
            FBaseType = ABaseType;
        }

        public TSignedSubrangeAttribute(long AMinValue, long AMaxValue, Type ABaseType)
        {
            FMinValue = AMinValue;
            FMaxValue = AMaxValue;
            FBaseType = ABaseType;
        }

        public TSignedSubrangeAttribute()
        {
        }

        [global::System.ComponentModel.Browsable(false)]
        public long MinValue
        {
            get { return FMinValue; }
        }

        [global::System.ComponentModel.Browsable(false)]
        public long MaxValue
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
        public class SignedSubrangeAttributeFactory : TSubrangeAttribute.TSubrangeAttributeMetaclass
        {
            public static SignedSubrangeAttributeFactory Instance = new SignedSubrangeAttributeFactory();

            public SignedSubrangeAttributeFactory()
            {
                FInstanceTypeHandle = typeof(TSignedSubrangeAttribute).TypeHandle;
                // Linking to the parent metaclass Instance lets this factory stand in wherever the
                // base subrange factory is expected. That parent Instance must already exist when
                // this static Instance is built.
                FClassParent = TSubrangeAttribute.TSubrangeAttributeMetaclass.Instance;
            }

            public virtual object CreateInstance(int AMinValue, int AMaxValue, Type ABaseType)
            {
                return new TSignedSubrangeAttribute(AMinValue, AMaxValue, ABaseType);
            }

            public virtual object CreateInstance(long AMinValue, long AMaxValue, Type ABaseType)
            {
                return new TSignedSubrangeAttribute(AMinValue, AMaxValue, ABaseType);
            }

            /// <summary>
            /// Overrides the parent factory's parameterless creation, so callers holding the base
            /// metaclass get a signed attribute.
            /// </summary>
            public override object CreateInstance()
            {
                return new TSignedSubrangeAttribute();
            }
        }
    }
}
