using System;

namespace Borland.Delphi.System
{
	/// <summary>
	/// A class reference (metaclass): names a class by its type handle; the per-class metaclasses derive from it.
	/// </summary>
	public class ClassReference
	{
		public RuntimeTypeHandle FInstanceTypeHandle;
		public ClassReference FClassParent;

		public ClassReference() { }
		public ClassReference(RuntimeTypeHandle AHandle) { FInstanceTypeHandle = AHandle; }

		public Type InstanceType() { return Type.GetTypeFromHandle(FInstanceTypeHandle); }

		public void SetInstanceType(RuntimeTypeHandle AHandle) { FInstanceTypeHandle = AHandle; }

		public ClassReference ClassParent()
		{
			if (FClassParent != null) return FClassParent;
			Type baseType = InstanceType().BaseType;
			return baseType == null ? null : Unit.GetMetaFromHandle(baseType.TypeHandle);
		}

		public override bool Equals(object obj)
		{
			return obj is ClassReference && ((ClassReference)obj).FInstanceTypeHandle.Equals(FInstanceTypeHandle);
		}

		public override int GetHashCode() { return FInstanceTypeHandle.GetHashCode(); }
	}
}
