/*
 * Pairs a target object with a reflected member, so a method can be stored, compared and later
 * invoked through reflection. A value comes from a target and member, from a target and a method
 * name looked up on the target's metadata, or from a single-target delegate; multicast delegates
 * raise EMethodMultiError. Invoke runs only when the pair is not empty and the member is a
 * MethodInfo; otherwise it throws EMethodInvokeError.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Borland.Delphi.System
{
	[StructLayout(LayoutKind.Auto)]
	public struct TMethod
	{
		static TMethod() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

		#region Structure functions

		public TMethod(object AData, MemberInfo ACode)
		{
			Data = AData;
			Code = ACode;
		}

		public TMethod(object AData, [In] string AName)
		{
			Data = AData;
			Code = TObjectHelper.MethodAddress(Unit.GetMetaFromObject(AData), AName);
		}

		public TMethod Clone()
		{
			return new TMethod(Data, Code);
		}

		public bool CanInvoke()
		{
			// A null Data with a MethodInfo still counts as invocable, as a static method's
			// delegate produces; a non-method member never does.
			return (!IsEmpty() && Code is MethodInfo);
		}

		public object Invoke(params object[] AParams)
		{
			if (CanInvoke()) return ((MethodInfo)Code as MethodInfo).Invoke(Data, AParams);
			throw new EMethodInvokeError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:SMethodInvokeError"));
		}

		public override string ToString()
		{
			if (Data == null)
			{
				if (Code == null) return "{Empty}";
				string LName = TObjectHelper.MethodName(Unit.GetMetaFromHandle(typeof(object).TypeHandle), Code);
				if (string.IsNullOrEmpty(LName)) LName = "{NIL}";
				return "{NIL}." + LName;
			}
			// The class name and the method name are joined with no separator.
			return TObjectHelper.ClassInfo(Unit.GetMetaFromObject(Data)).FullName + TObjectHelper.MethodName(Unit.GetMetaFromHandle(typeof(object).TypeHandle), Code);
		}

		public bool IsEmpty()
		{
			return (Data == null && Code == null);
		}

		public static TMethod Empty()
		{
			return new TMethod(null, (MemberInfo)null);
		}

		#endregion
		#region Public fields

		public Object Data;
		public MemberInfo Code;

		#endregion
		#region Operators

		public static implicit operator TMethod(Delegate ADelegate)
		{
			TMethod LResult;
			if (ADelegate == null)
				LResult = Empty();
			else
			{
				Delegate [] LList = ADelegate.GetInvocationList();
				// A null invocation list is treated like an empty one; exactly one entry keeps its
				// target and method, and more than one throws.
				switch ((LList != null) ? LList.Length : 0)
				{
					case 0:
						LResult = Empty();
						break;
					case 1:
						LResult = new TMethod(LList[0].Target, LList[0].Method);
						break;
					default:
						throw new EMethodMultiError(Unit.LoadResourceString(typeof(Unit), "Borland.Delphi.System:SMethodMultiError"));
				}
			}
			return LResult;
		}

		public static bool operator == ([In] TMethod ALeft, [In] TMethod ARight)
		{
			// Static object.Equals treats two nulls as equal, so two empty values compare equal,
			// and Data is compared through the target's own Equals override.
			return (Equals(ALeft.Data, ARight.Data) && Equals(ALeft.Code, ARight.Code));
		}

		public static bool operator != ([In] TMethod ALeft, [In] TMethod ARight)
		{
			return (!Equals(ALeft.Data, ARight.Data) || !Equals(ALeft.Code, ARight.Code));
		}

		#endregion
	}
}
