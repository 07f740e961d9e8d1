/*
 * Defines TBasicAction, a component that holds an execute handler, an update handler and a list of
 * TBasicActionLink clients, together with two marker types used by its attributes. A link joins
 * through RegisterChanges, which also points the link back at the action, and leaves through
 * UnRegisterChanges, which clears that pointer. SetOnExecute pushes each new execute handler to
 * every registered link before storing it and raising OnChange. ActionComponent is kept under free
 * notification, so that removing that component clears the reference. Most of the remaining
 * members forward to the TComponentHelper, TPersistentHelper and TObjectHelper helpers.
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
	#region Type: TComponentClass
	/// <summary>
	/// Auto alias detector type.
	/// </summary>
	public class TComponentClass : TAliasTypeBase
	{
		/// <summary>
		/// Aliases to type <see cref="ClassReference"/>.
		/// </summary>
		/// <returns>Type definition.</returns>
		public Type GetOriginalType() { return typeof(ClassReference); }
	}
	#endregion
	#region Type: TComponentName
	/// <summary>
	/// Unique primary type.
	/// </summary>
	public class TComponentName : TUniqueTypeModifier
	{
		/// <summary>
		/// Returns the implementation type of the attributed type.
		/// </summary>
		/// <returns>Type definition.</returns>
		public static Type GetImplType()
		{
			// Values carrying the TComponentName attribute below, such as the Name getter result
			// and the NewName parameters, are plain String values.
			return typeof(String);
		}
	}
	#endregion
	#region Class: TBasicAction
	/// <summary>
	/// Each event holds at most one handler, because the add accessors replace the stored delegate
	/// rather than combine with it.
	/// </summary>
	[ToolboxItem(false)]
	[RootDesignerSerializer("", "", false)]
	public class TBasicAction : Component, IDisposable, IComponentLike, IOwnedObject
	{
		/// <summary>
		/// Component set through ActionComponent, for example by a link's Execute. While it is
		/// held, this action is registered for its free notification.
		/// </summary>
		internal Component ActionComponentRef;
		internal TNotifyEvent ChangeHandler;
		internal TNotifyEvent ExecuteHandler;
		internal TNotifyEvent UpdateHandler;
		/// <summary>
		/// Registered links. Each entry is expected to be a TBasicActionLink whose FAction is this
		/// action, as RegisterChanges sets it up. The list is created in the constructor and can be
		/// replaced through Clients.
		/// </summary>
		protected internal TList FClients;
		protected internal bool Disposed_;
		internal void SetActionComponent([In] Component AValue)
		{
			// Switching components moves the free-notification registration: the old component
			// stops notifying this action and the new one starts. As a result, only the current
			// component can clear ActionComponentRef through Notification. Assigning the same
			// component, or null when none is held, does nothing.
			if (!Equals(ActionComponentRef, AValue))
			{
				if (!(ActionComponentRef is null)) TComponentHelper.RemoveFreeNotification(ActionComponentRef, this);
				ActionComponentRef = AValue;
				if (!(ActionComponentRef is null)) TComponentHelper.FreeNotification(ActionComponentRef, this);
			}
		}
		protected internal virtual void Change()
		{
			// The sender is the action itself, whereas a link's Change passes its action.
			if (!(ChangeHandler is null)) ChangeHandler(this);
		}
		/// <summary>
		/// Clients receive the new handler before ExecuteHandler is stored and Change runs, so
		/// OnChange listeners see the links already updated.
		/// </summary>
		protected internal virtual void SetOnExecute(TNotifyEvent Value)
		{
			// The loop walks index 0 to Count-1; for three clients, LEnd ends at 3 and indices 0,
			// 1 and 2 are visited. Every entry must be a TBasicActionLink, or the cast gives null
			// and the call throws.
			int LEnd = FClients.Count - 1;
			int LIndex = 0;
			if (LEnd >= LIndex)
			{
				LEnd++;
				do
				{
					(FClients[LIndex] as TBasicActionLink).SetOnExecute(Value);
					LIndex++;
				} while (LIndex != LEnd);
			}
			this.ExecuteHandler = Value;
			// OnChange fires on every assignment, including one that repeats the current handler
			// or assigns null.
			Change();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChange() { return ChangeHandler; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TNotifyEvent Value) { ChangeHandler = Value; }
		[Browsable(false)]
		protected internal event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnChange() == value) set_OnChange(null); }
		}
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			// The helper's own handling runs first. When the removed component is the current
			// ActionComponent, only the field is cleared, not through SetActionComponent, so
			// RemoveFreeNotification is not called on the component being removed.
			if (Operation == TOperation.opRemove)
			{
				if (Equals(AComponent, ActionComponent)) ActionComponentRef = null;
			}
		}
		void IComponentLike.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
		protected internal TList Clients { get { return FClients; } set { FClients = value; } }
		public TBasicAction(Component AOwner)
		{
			// The component helper sets up ownership first. FClients must exist before any link
			// calls RegisterChanges.
			TComponentHelper.Create(this, AOwner);
			FClients = new TList();
		}
		public virtual void Dispose()
		{
			// Disposed_ turns repeat calls into no-ops.
			if (!Disposed_)
			{
				// Base disposal runs first. After that, the free notification on ActionComponent
				// is dropped and every link is detached.
				base.Dispose();
				if (!(ActionComponent is null))
					TComponentHelper.RemoveFreeNotification(ActionComponent, this);
				// Each pass removes one entry. The last link is found by UnRegisterChanges' scan
				// from index 0 and deleted, and its FAction is cleared, so a link disposed later
				// does not call back into this action. For distinct links A, B and C, the passes
				// remove C, then B, then A.
				while (FClients.Count > 0)
				{
					UnRegisterChanges(FClients.Last() as TBasicActionLink);
				}
				Disposed_ = true;
			}
		}
		public virtual bool HandlesTarget(object Target) { return false; }
		public virtual void UpdateTarget(object Target)
		{
		}
		public virtual void ExecuteTarget(object Target)
		{
		}
		public virtual bool Execute()
		{
			// Returns true only when an OnExecute handler is assigned. The handler receives this
			// action as sender, and no links or targets are consulted.
			if (!(this.ExecuteHandler is null))
			{
				this.ExecuteHandler(this);
				return true;
			}
			else return false;
		}
		public void RegisterChanges(TBasicActionLink Value)
		{
			// No duplicate check is made, so a link registered twice is listed twice.
			// TBasicActionLink.SetAction avoids this through its Equals check.
			Value.FAction = this;
			FClients.Add(Value);
		}
		public void UnRegisterChanges(TBasicActionLink Value)
		{
			int LIndex;
			int LEnd = FClients.Count - 1;
			LIndex = 0;
			if (LEnd >= LIndex)
			{
				LEnd++;
				do
				{
					// Only the first matching entry is removed and has its FAction cleared. An
					// unlisted link, or an empty list, leaves everything unchanged, including that
					// link's FAction. For clients [A, B] and Value B, index 0 fails, index 1
					// matches and is deleted, leaving [A].
					if (Equals(FClients[LIndex], Value))
					{
						Value.FAction = null;
						FClients.Delete(LIndex);
						break;
					}
					LIndex++;
				} while (LIndex != LEnd);
			}
		}
		public virtual bool Update()
		{
			// Mirrors Execute for the OnUpdate handler: it returns true only when a handler is
			// assigned.
			if (!(this.UpdateHandler is null))
			{
				this.UpdateHandler(this);
				return true;
			}
			else return false;
		}
		[Browsable(false)]
		public Component ActionComponent
		{
			get { return ActionComponentRef; }
			[param: In]
			set { this.SetActionComponent(value); }
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExecute() { return this.ExecuteHandler; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExecute(TNotifyEvent Value) { SetOnExecute(Value); }
		[Browsable(false)]
		public event TNotifyEvent OnExecute
		{
			// Goes through SetOnExecute, so adding a handler, or removing the one held, also
			// reaches every registered link and raises OnChange. A removal whose delegate differs
			// from the held one changes nothing.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnExecute(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnExecute() == value) set_OnExecute(null); }
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate() { return this.UpdateHandler; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(TNotifyEvent Value) { this.UpdateHandler = Value; }
		[Browsable(false)]
		public event TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnUpdate(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnUpdate() == value) set_OnUpdate(null); }
		}
		/// <summary>
		/// From here on, members delegate, directly or through another member, to TComponentHelper,
		/// TPersistentHelper or TObjectHelper. They pass this instance, or the given class
		/// reference or component for the static ones. Explicit interface members call the
		/// protected virtual ones, so overrides also take effect through IComponentLike and
		/// IOwnedObject.
		/// </summary>
		[return: TComponentName]
		protected internal String GetName() { return TComponentHelper.GetName(this); }
		[SpecialName]
		[return: TComponentName]
		public String get_Name() { return GetName(); }
		protected internal virtual void SetName([In] [TComponentName] String NewName) { TComponentHelper.SetName(this, NewName); }
		void IComponentLike.SetName(String NewName) { SetName(NewName); }
		[SpecialName]
		public void set_Name([In] [TComponentName] String NewName) { SetName(NewName); }
		public bool stored_Name() { return TComponentHelper.stored_Name(this); }
		[return: Variant]
		protected internal object GetTag() { return TComponentHelper.GetTag(this); }
		/// <summary>
		/// Tag's value is kept by the component helper; the attributes mark it as a Variant.
		/// </summary>
		[Browsable(true)]
		[Variant]
		public object Tag
		{
			[return: Variant]
			get { return GetTag(); }
			[param: Variant]
			set { SetTag(value); }
		}
		protected internal void SetTag([Variant] object Value) { TComponentHelper.SetTag(this, Value); }
		protected internal void ChangeName([In] [TComponentName] String NewName) { TComponentHelper.ChangeName(this, NewName); }
		protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
		void IOwnedObject.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
		void IComponentLike.GetChildren(TGetChildProc Proc, Component Root) { GetChildren(Proc, Root); }
		protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
		Component IComponentLike.GetChildOwner() { return GetChildOwner(); }
		protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
		Component IComponentLike.GetChildParent() { return GetChildParent(); }
		protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
		MarshalByRefObject IOwnedObject.GetOwner() { return GetOwner(); }
		protected internal TComponentSite GetSiteObject() { return TComponentHelper.GetSiteObject(this); }
		protected internal void HandleDisposed(object Sender, EventArgs Args) { TComponentHelper.HandleDisposed(this, Sender, Args); }
		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
		void IComponentLike.Loaded() { Loaded(); }
		protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
		void IComponentLike.PaletteCreated() { PaletteCreated(); }
		protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
		void IComponentLike.ReadState(TReader Reader) { ReadState(Reader); }
		protected internal void SetAncestor(bool Value) { TComponentHelper.SetAncestor(this, Value); }
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) { TComponentHelper.SetDesigning(this, Value, SetChildren); }
		protected internal void SetInline(bool Value) { TComponentHelper.SetInline(this, Value); }
		protected internal void SetDesignInstance(bool Value) { TComponentHelper.SetDesignInstance(this, Value); }
		protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
		void IComponentLike.SetChildOrder(Component Child, int Order) { SetChildOrder(Child, Order); }
		protected internal virtual void Updating() { TComponentHelper.Updating(this); }
		void IComponentLike.Updating() { Updating(); }
		protected internal virtual void Updated() { TComponentHelper.Updated(this); }
		void IComponentLike.Updated() { Updated(); }
		protected internal virtual void ValidateRename(Component AComponent, [In] String CurName, [In] String NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		void IComponentLike.ValidateRename(Component AComponent, String CurName, String NewName) { ValidateRename(AComponent, CurName, NewName); }
		protected internal virtual void ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
		void IComponentLike.ValidateContainer(Component AComponent) { ValidateContainer(AComponent); }
		protected internal virtual void ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
		void IComponentLike.ValidateInsert(Component AComponent) { ValidateInsert(AComponent); }
		protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
		void IComponentLike.WriteState(TWriter Writer) { WriteState(Writer); }
		public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }
		public void Destroying() { TComponentHelper.Destroying(this); }
		public virtual bool ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
		public Component FindComponent([In] String AName) { return TComponentHelper.FindComponent(this, AName); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
		public virtual Component GetParentComponent() { return TComponentHelper.GetParentComponent(this); }
		public virtual String GetNamePath() { return TComponentHelper.GetNamePath(this); }
		public virtual bool HasParent() { return TComponentHelper.HasParent(this); }
		public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
		public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
		public virtual void SetParentComponent(Component Value) { TComponentHelper.SetParentComponent(this, Value); }
		public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }
		public virtual bool UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
		public bool IsImplementorOf([In] object I) { return TComponentHelper.IsImplementorOf(this, I); }
		public bool ReferenceInterface([In] object I, TOperation Operation) { return TComponentHelper.ReferenceInterface(this, I, Operation); }
		public static void ChangeComponentName(Component Instance, [In] String NewName) { TComponentHelper.ChangeComponentName(Instance, NewName); }
		public static void SetComponentParent(Component Instance, Component Parent) { TComponentHelper.SetComponentParent(Instance, Parent); }
		protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		void IOwnedObject.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static String ClassName(TBasicActionClass Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(TBasicActionClass Self, [In] String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(TBasicActionClass Self) { return TObjectHelper.ClassParent(Self); }
		public static Type ClassInfo(TBasicActionClass Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(TBasicActionClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(TBasicActionClass Self, [In] String AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static String MethodName(TBasicActionClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([In] String AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TBasicActionClass : ClassReference
		{
			public static TBasicActionClass Instance;
			public TBasicActionClass() { FInstanceTypeHandle = typeof(TBasicAction).TypeHandle; }
			/// <summary>
			/// Instance is assigned first. Then TBasicAction's static constructor is forced to run,
			/// which in turn forces the Classes Unit's.
			/// </summary>
			static TBasicActionClass()
			{
				Instance = new TBasicActionClass();
				RuntimeHelpers.RunClassConstructor(typeof(TBasicAction).TypeHandle);
			}
			/// <summary>
			/// Lets code holding only the class reference create an action with the given owner.
			/// </summary>
			public virtual object CreateInstance(Component AOwner) { return new TBasicAction(AOwner); }
			protected internal virtual void UpdateRegistry(bool Register, [In] String ClassID, [In] String ProgID) { TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID); }
		}
		static TBasicAction()
		{
			// Forces the static constructor of the Classes Unit to run before TBasicAction is
			// first used.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		}
	}
	#endregion
}
