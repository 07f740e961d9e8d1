/*
 * Links a client object to a TBasicAction, so the client hears about the action's changes and can
 * run or update it through the link. SetAction keeps both sides consistent: unregistering from the
 * previous action clears FAction, and registering with the new one sets FAction and adds the link
 * to that action's client list. Dispose does the same unregistering once, guarded by Disposed_.
 * The remaining members forward class and object queries to TObjectHelper, and a nested class
 * reference creates links for a given client.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Variants;

namespace Borland.Vcl.Classes
{
	#region Class: TBasicActionLink
	public class TBasicActionLink : IDisposable
	{
		internal TNotifyEvent ChangeHandler;
		protected internal TBasicAction FAction;
		protected internal bool Disposed_;
		protected internal virtual void AssignClient(object AClient)
		{
		}
		protected internal virtual void Change()
		{
			// The sender passed to the handler is the linked action, not the link, and it is null
			// when no action is set.
			if (!(this.ChangeHandler is null)) this.ChangeHandler(FAction);
		}
		protected internal virtual bool IsOnExecuteLinked() { return true; }
		protected internal virtual void SetAction(TBasicAction Value)
		{
			// When Value is the current action, or both are null, nothing happens, so re-assigning
			// the same action does not unregister and re-register the link.
			if (!Equals(Value, FAction))
			{
				if (!(FAction is null)) FAction.UnRegisterChanges(this);
				FAction = Value;
				if (!(Value is null)) Value.RegisterChanges(this);
			}
		}
		protected internal virtual void SetOnExecute(TNotifyEvent Value)
		{
		}
		public TBasicActionLink(object AClient) { AssignClient(AClient); }
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// UnRegisterChanges clears FAction as part of removing this link from the action's
				// client list.
				if (!(FAction is null)) FAction.UnRegisterChanges(this);
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Precondition: an action must be set, because FAction is used without a check. The
		/// component is stored on the action before its Execute runs, so the handler can read
		/// ActionComponent. The result is whatever the action's Execute returns.
		/// </summary>
		public virtual bool Execute([DefaultParameterValue(null)] Component AComponent)
		{
			FAction.ActionComponent = AComponent;
			return FAction.Execute();
		}
		public virtual bool Update() { return FAction.Update(); }
		[Browsable(false)]
		public TBasicAction Action
		{
			get { return FAction; }
			set { SetAction(value); }
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() { return this.ChangeHandler; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) { this.ChangeHandler = Value; }
		[Browsable(false)]
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnChange() == value) set_OnChange(null); }
		}
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static String ClassName(TBasicActionLinkClass Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(TBasicActionLinkClass Self, [In] String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(TBasicActionLinkClass Self) { return TObjectHelper.ClassParent(Self); }
		public static Type ClassInfo(TBasicActionLinkClass Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(TBasicActionLinkClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(TBasicActionLinkClass Self, [In] String AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static String MethodName(TBasicActionLinkClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([In] String AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TBasicActionLinkClass : ClassReference
		{
			public static TBasicActionLinkClass Instance;
			public TBasicActionLinkClass() { FInstanceTypeHandle = typeof(TBasicActionLink).TypeHandle; }
			static TBasicActionLinkClass()
			{
				Instance = new TBasicActionLinkClass();
				RuntimeHelpers.RunClassConstructor(typeof(TBasicActionLink).TypeHandle);
			}
			/// <summary>
			/// Lets code holding only the class reference create a link for a client, which runs
			/// the constructor's AssignClient call.
			/// </summary>
			public virtual object CreateInstance(object AClient) { return new TBasicActionLink(AClient); }
		}
		static TBasicActionLink()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		}
	}
	#endregion
}
