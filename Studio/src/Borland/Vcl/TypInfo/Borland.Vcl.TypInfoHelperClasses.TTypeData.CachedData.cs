using System;
using System.Linq;

namespace Borland.Vcl.TypInfo
{
	public partial class TTypeData
	{
		/// <summary>Lowest ordinal value: the smallest enum value, else the range of the integral type (cached).</summary>
		public long MinValue()
		{
			CacheBounds();
			return minValue;
		}

		public long MaxValue()
		{
			CacheBounds();
			return maxValue;
		}

		private void CacheBounds()
		{
			if ((cachedBits & TCachedDataBits.ciMinValue) != 0) return;
			if (resolvedType.IsEnum)
			{
				long[] values = Enum.GetValues(resolvedType).Cast<object>().Select(v => Convert.ToInt64(v)).ToArray();
				minValue = values.Length > 0 ? values.Min() : 0;
				maxValue = values.Length > 0 ? values.Max() : -1;
			}
			else switch (typeCode)
			{
				case TypeCode.Boolean: minValue = 0; maxValue = 1; break;
				case TypeCode.Char: minValue = char.MinValue; maxValue = char.MaxValue; break;
				case TypeCode.SByte: minValue = sbyte.MinValue; maxValue = sbyte.MaxValue; break;
				case TypeCode.Byte: minValue = byte.MinValue; maxValue = byte.MaxValue; break;
				case TypeCode.Int16: minValue = short.MinValue; maxValue = short.MaxValue; break;
				case TypeCode.UInt16: minValue = ushort.MinValue; maxValue = ushort.MaxValue; break;
				case TypeCode.Int32: minValue = int.MinValue; maxValue = int.MaxValue; break;
				case TypeCode.UInt32: minValue = uint.MinValue; maxValue = uint.MaxValue; break;
				case TypeCode.Int64: minValue = long.MinValue; maxValue = long.MaxValue; break;
				case TypeCode.UInt64: minValue = 0; maxValue = -1; break;
				default: ThrowInvalidTypeInfo(); break;
			}
			cachedBits |= TCachedDataBits.ciMinValue | TCachedDataBits.ciMaxValue;
		}

		/// <summary>True for a method (delegate) type; fetches its Invoke signature on first use.</summary>
		public bool IsValueMethod()
		{
			if (kind != TTypeKind.tkMethod) return false;
			if ((cachedBits & TCachedDataBits.ciParams) == 0)
			{
				methodInfo = resolvedType.GetMethod("Invoke");
				parameters = methodInfo.GetParameters();
				cachedBits |= TCachedDataBits.ciParams;
			}
			return true;
		}
	}
}
