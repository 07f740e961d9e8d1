/*
 * TResourceKeyStringAttribute is a field-only attribute that carries no data. Its nested
 * ClassReference factory records the attribute's type handle and creates instances through a
 * parameterless CreateInstance, with one shared static Instance.
 */
using System;

namespace Borland.Delphi.System
{
    [AttributeUsageAttribute(AttributeTargets.Field)] public class TResourceKeyStringAttribute : Attribute
    {
        [CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public class ResourceKeyStringAttributeFactory : ClassReference
        {
            public static ResourceKeyStringAttributeFactory Instance = new ResourceKeyStringAttributeFactory();

            public ResourceKeyStringAttributeFactory()
            {
                FInstanceTypeHandle = typeof(TResourceKeyStringAttribute).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                return new TResourceKeyStringAttribute();
            }
        }
    }
}
