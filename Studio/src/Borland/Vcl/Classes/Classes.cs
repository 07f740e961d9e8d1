/*
 * Implements an ordered, owned collection of items and a memory stream backed by a growable byte
 * array. A TCollection keeps its items in a TList and creates new ones through the item metaclass
 * it was built with. Each item records its owner and an ID, and the item constructor, Collection
 * setter and Dispose all route through SetCollection, which calls AddItem or RemoveItem. Changes
 * reach the virtual Update hook unless BeginUpdate has raised updateLevel, and adding or removing
 * items also notifies the designer. TMemoryStream keeps its bytes in FMemory, which can be longer
 * than the logical size FSize, and grows it in 8192-byte steps through Realloc.
 */
namespace Borland.Vcl.Classes {
	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using Borland.Vcl.Types;
	using Borland.Vcl.SysUtils;
	using Borland.Vcl.Classes;
	using Borland.Vcl.RTLConsts;
	using Borland.Vcl.TypInfo;
	using Borland.Vcl.SysConst;
	using Borland.Vcl.Windows;
	public class TCollection : MarshalByRefObject, IDesignCollection, IDisposable, IOwnedObject {
		/// <summary>
		/// Used both to create new items in Add and to check, in AddItem, that an attached item is
		/// of the accepted class.
		/// </summary>
		internal TCollectionItem.TCollectionItemMetaclass itemClassType;
		internal TList itemList;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; both Changed methods call Update only while it is
		/// zero.
		/// </summary>
		internal int updateLevel;
		/// <summary>
		/// Next ID to hand out; it is only incremented, so IDs are not reused within one
		/// collection. Three additions give IDs 0, 1 and 2, and after deleting ID 1 the next item
		/// gets 3.
		/// </summary>
		internal int nextId;
		internal string propName;
		protected internal bool Disposed_;
		internal int ItemCount() {
			return itemList.Count;
		}
		/// <summary>
		/// Returns the cached name when there is one. Otherwise, if there is an owner, it scans the
		/// owner's property list by reflection for the property whose value is this very collection
		/// and caches that name. When no property matches, nothing is cached and the scan runs
		/// again on every call.
		/// </summary>
		internal string ResolvePropName() {
			string result = propName;
			MarshalByRefObject ownerObject = GetOwner();
			if (Borland.Delphi.System.Unit.CompareStrings(result, "") == 0 && ownerObject != null) {
				MemberInfo[] props = Borland.Vcl.TypInfo.Unit.GetPropInfos(Borland.Delphi.System.TObjectHelper.ClassInfo(Borland.Delphi.System.Unit.GetMetaFromObject(ownerObject)));
				int count = ((props != null) ? props.Length : 0);
				for (int i = 0; i < count; i++) {
					MemberInfo prop = props[i];
					if (object.Equals(Borland.Vcl.TypInfo.Unit.GetObjectProp(ownerObject, props[i], null), (object)this)) {
						propName = prop.Name;
						break;
					}
				}
				result = propName;
			}
			return result;
		}
		/// <summary>
		/// Appends the item, points it back at this collection and stamps the next ID before
		/// running the naming hook, the cnAdded notification, Changed and the designer notice, so
		/// those hooks see the item already listed and numbered.
		/// </summary>
		internal void AddItem(TCollectionItem item) {
			if (!itemClassType.InstanceType().IsInstanceOfType((object)item)) {
				TList.Error(TList.TListMetaclass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidProperty"), 0);
			}
			itemList.Add(item);
			item.owner = this;
			item.itemId = nextId;
			nextId++;
			SetItemName(item);
			Notify(item, TCollectionNotification.cnAdded);
			Changed();
			Borland.Vcl.Classes.Unit.NotifyDesigner(this, item, TOperation.opInsert);
		}
		/// <summary>
		/// Sends cnExtracting while the item is still listed, then removes it and clears its owner.
		/// A last item is deleted by position, which avoids the search that Remove performs.
		/// </summary>
		internal void RemoveItem(TCollectionItem item) {
			Notify(item, TCollectionNotification.cnExtracting);
			if (object.Equals((object)item, itemList.Last())) {
				itemList.Delete(itemList.Count - 1);
			} else {
				itemList.Remove(item);
			}
			item.owner = null;
			Borland.Vcl.Classes.Unit.NotifyDesigner(this, item, TOperation.opRemove);
			Changed();
		}
		/// <summary>
		/// Overridable hooks reached through Notify; both do nothing here.
		/// </summary>
		protected internal virtual void Added(ref TCollectionItem Item) {
		}
		protected internal virtual void Deleting(TCollectionItem Item) {
		}
		protected internal int NextID {
			get {
				return nextId;
			}
		}
		/// <summary>
		/// Only cnAdded and cnDeleting are forwarded; other actions such as cnExtracting reach only
		/// overrides of Notify.
		/// </summary>
		protected internal virtual void Notify(TCollectionItem Item, TCollectionNotification Action) {
			switch (Action) {
				case TCollectionNotification.cnAdded:
					Added(ref Item);
					break;
				case TCollectionNotification.cnDeleting:
					Deleting(Item);
					break;
			}
		}
		protected internal virtual int GetAttrCount() {
			return 0;
		}
		/// <summary>
		/// The IDesignCollection members forward to the virtual protected ones so that overrides in
		/// derived collections also serve the design interface.
		/// </summary>
		int IDesignCollection.GetAttrCount() {
			return this.GetAttrCount();
		}
		protected internal virtual string GetAttr(int Index) {
			return "";
		}
		string IDesignCollection.GetAttr(int Index) {
			return this.GetAttr(Index);
		}
		/// <summary>
		/// The base version ignores the attribute Index and returns the item's DisplayName.
		/// </summary>
		protected internal virtual string GetItemAttr(int Index, int ItemIndex) {
			return this[ItemIndex].DisplayName;
		}
		string IDesignCollection.GetItemAttr(int Index, int ItemIndex) {
			return this.GetItemAttr(Index, ItemIndex);
		}
		/// <summary>
		/// A null argument to Update means the whole collection changed; inside an update bracket
		/// nothing fires, and EndUpdate calls this again when the level drops.
		/// </summary>
		protected internal void Changed() {
			if (updateLevel == 0) {
				Update(null);
			}
		}
		protected internal TCollectionItem GetItem(int Index) {
			return itemList[Index] as TCollectionItem;
		}
		/// <summary>
		/// Copies Value into the item already at Index through Assign, so the list keeps the same
		/// item object.
		/// </summary>
		protected internal void SetItem(int Index, TCollectionItem Value) {
			(itemList[Index] as TCollectionItem).Assign(Value);
		}
		protected internal virtual void SetItemName(TCollectionItem Item) {
		}
		protected internal virtual void Update(TCollectionItem Item) {
		}
		protected internal string PropName {
			get {
				return this.ResolvePropName();
			}
			set {
				propName = value;
			}
		}
		protected internal int UpdateCount {
			get {
				return updateLevel;
			}
		}
		public TCollection([Borland.Delphi.System.TAliasType(typeof(TCollectionItemClass))] TCollectionItem.TCollectionItemMetaclass ItemClass) {
			TPersistentHelper.Create(this);
			itemClassType = ItemClass;
			itemList = new TList();
			Borland.Vcl.Classes.Unit.NotifyDesigner(this, this, TOperation.opInsert);
		}
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. Setting updateLevel to 1 before Clear keeps
		/// the level at 1 after Clear's own EndUpdate, so Update never fires while the items are
		/// torn down.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				updateLevel = 1;
				Clear();
				Borland.Vcl.Classes.Unit.NotifyDesigner(this, this, TOperation.opRemove);
				Disposed_ = true;
			}
		}
		public MarshalByRefObject Owner() {
			return GetOwner();
		}
		/// <summary>
		/// The item constructor attaches the new item through SetCollection and AddItem, so it is
		/// already listed, with its ID, when Added runs here.
		/// </summary>
		public TCollectionItem Add() {
			TCollectionItem item = itemClassType.CreateInstance(this) as TCollectionItem;
			Added(ref item);
			return item;
		}
		/// <summary>
		/// The update bracket holds back Update until all copies are made, and finally lowers the
		/// level even if a copy fails. A source that is not a collection goes to the generic
		/// persistent Assign.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source) {
			if (Source is TCollection) {
				BeginUpdate();
				try {
					Clear();
					TCollection source = Source as TCollection;
					int count = source.Count;
					for (int i = 0; i < count; i++) {
						Add().Assign(source[i]);
					}
				}
				finally {
					EndUpdate();
				}
			} else {
				TPersistentHelper.Assign(this, Source);
			}
		}
		/// <summary>
		/// Calls must pair with EndUpdate: after two BeginUpdate calls, one EndUpdate leaves the
		/// level at 1 with no Update, and the second brings it to 0 and fires Update(null).
		/// </summary>
		public virtual void BeginUpdate() {
			updateLevel++;
		}
		/// <summary>
		/// Frees items from the end of the list. The loop relies on each Free taking the item out
		/// of itemList; otherwise Count would never drop. An empty collection skips the bracket, so
		/// no Update fires.
		/// </summary>
		public void Clear() {
			if (itemList.Count > 0) {
				BeginUpdate();
				try {
					while (itemList.Count > 0) {
						(itemList.Last() as TCollectionItem).Free();
					}
				}
				finally {
					EndUpdate();
				}
			}
		}
		public void Delete(int Index) {
			Notify(itemList[Index] as TCollectionItem, TCollectionNotification.cnDeleting);
			(itemList[Index] as TCollectionItem).Free();
		}
		public virtual void EndUpdate() {
			updateLevel--;
			Changed();
		}
		/// <summary>
		/// Searches linearly by the stable ID rather than by position, and returns null when no
		/// item carries that ID.
		/// </summary>
		public TCollectionItem FindItemID(int ID) {
			int count = itemList.Count;
			for (int i = 0; i < count; i++) {
				TCollectionItem item = itemList[i] as TCollectionItem;
				if (item.ID == ID) {
					return item;
				}
			}
			return null;
		}
		/// <summary>
		/// Falls back to the class name. When the owner's name path and PropName are both
		/// non-empty, it joins them with a dot: owner path Form1 and property Columns give
		/// Form1.Columns.
		/// </summary>
		public virtual string GetNamePath() {
			string result = ClassName((object)Borland.Delphi.System.Unit.GetMetaFromObject(this) as TCollection.TCollectionClass);
			if (GetOwner() != null) {
				string ownerPath = (Borland.Delphi.System.Unit.As(GetOwner(), typeof(TPersistentHelper)) as IOwnedObject).GetNamePath();
				if (Borland.Delphi.System.Unit.CompareStrings(ownerPath, "") != 0) {
					string name = PropName;
					if (Borland.Delphi.System.Unit.CompareStrings(name, "") != 0) {
						result = ownerPath + "." + name;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Add appends the new item, then the Index setter moves it to Index, shifting later items
		/// and calling Changed(true).
		/// </summary>
		public TCollectionItem Insert(int Index) {
			TCollectionItem item = Add();
			item.Index = Index;
			return item;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public int Count {
			get {
				return this.ItemCount();
			}
		}
		[Borland.Delphi.System.TAliasType(typeof(TCollectionItemClass))]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TCollectionItem.TCollectionItemMetaclass ItemClass {
			[return: Borland.Delphi.System.TAliasType(typeof(TCollectionItemClass))]
			get {
				return itemClassType;
			}
		}
		[IndexerName("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TCollectionItem this[int Index] {
			get {
				return GetItem(Index);
			}
			set {
				SetItem(Index, value);
			}
		}
		/// <summary>
		/// The explicit IOwnedObject members below forward to these virtual methods so that
		/// overrides take effect.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo(this, Dest);
		}
		void IOwnedObject.AssignTo(MarshalByRefObject Dest) {
			this.AssignTo(Dest);
		}
		protected internal virtual void DefineProperties(TFiler Filer) {
			TPersistentHelper.DefineProperties(this, Filer);
		}
		void IOwnedObject.DefineProperties(TFiler Filer) {
			this.DefineProperties(Filer);
		}
		protected internal virtual MarshalByRefObject GetOwner() {
			return TPersistentHelper.GetOwner(this);
		}
		MarshalByRefObject IOwnedObject.GetOwner() {
			return this.GetOwner();
		}
		public virtual IDesignerNotify GetRootDesigner() {
			return TPersistentHelper.GetRootDesigner(this);
		}
		public void Free() {
			Borland.Delphi.System.TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
		public Borland.Delphi.System.ClassReference ClassType() {
			return Borland.Delphi.System.TObjectHelper.ClassType(this);
		}
		public static string ClassName(TCollection.TCollectionClass Self) {
			return Borland.Delphi.System.TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TCollection.TCollectionClass Self, [System.Runtime.InteropServices.In()]string Name) {
			return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
		public static Borland.Delphi.System.ClassReference ClassParent(TCollection.TCollectionClass Self) {
			return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(TCollection.TCollectionClass Self) {
			return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TCollection.TCollectionClass Self, Borland.Delphi.System.ClassReference AClass) {
			return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static MemberInfo MethodAddress(TCollection.TCollectionClass Self, [System.Runtime.InteropServices.In()]string AName) {
			return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TCollection.TCollectionClass Self, MemberInfo ACode) {
			return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In()]string AName) {
			return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the unit class's static constructor so that unit-level initialization is done
		/// before the collection type is used.
		/// </summary>
		static TCollection() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class TCollectionClass : Borland.Delphi.System.ClassReference {
			static public TCollection.TCollectionClass Instance;
			public TCollectionClass() {
				FInstanceTypeHandle = typeof(TCollection).TypeHandle;
			}
			static TCollectionClass() {
				Instance = new TCollection.TCollectionClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCollection).TypeHandle);
			}
			public virtual object CreateInstance([Borland.Delphi.System.TAliasType(typeof(TCollectionItemClass))] TCollectionItem.TCollectionItemMetaclass ItemClass) {
				return new TCollection(ItemClass);
			}
		}
	}
	public class TCollectionItem : MarshalByRefObject, IDesignCollectionItem, IDisposable, IOwnedObject {
		internal TCollection owner;
		/// <summary>
		/// Stamped by the owning collection's AddItem.
		/// </summary>
		internal int itemId;
		protected internal bool Disposed_;
		/// <summary>
		/// Finds the item's position by linear search in the owner's list, or returns -1 when the
		/// item is not attached.
		/// </summary>
		internal int IndexInCollection() {
			if (owner != null) {
				return owner.itemList.IndexOf(this);
			}
			return -1;
		}
		/// <summary>
		/// Passes null to Update when AllItems is true, meaning the whole collection changed, and
		/// this item otherwise. Nothing happens without an owner or inside an update bracket.
		/// </summary>
		protected internal void Changed(bool AllItems) {
			if (owner != null && owner.updateLevel == 0) {
				TCollectionItem item;
				if (AllItems) {
					item = null;
				} else {
					item = this;
				}
				owner.Update(item);
			}
		}
		protected internal virtual MarshalByRefObject GetOwner() {
			return owner;
		}
		MarshalByRefObject IDesignCollectionItem.GetOwner() {
			return this.GetOwner();
		}
		MarshalByRefObject IOwnedObject.GetOwner() {
			return this.GetOwner();
		}
		protected internal virtual string GetDisplayName() {
			return ClassName((object)Borland.Delphi.System.Unit.GetMetaFromObject(this) as TCollectionItem.TCollectionItemMetaclass);
		}
		/// <summary>
		/// Assigning the same owner does nothing. Otherwise the item leaves the old list before
		/// joining the new one, so it is never in two lists at once. Passing null only detaches it.
		/// </summary>
		protected internal virtual void SetCollection(TCollection Value) {
			if (!object.Equals((object)owner, (object)Value)) {
				if (owner != null) {
					owner.RemoveItem(this);
				}
				if (Value != null) {
					Value.AddItem(this);
				}
			}
		}
		/// <summary>
		/// Does nothing for an unattached item or an unchanged position. A move shifts other items
		/// too, so it reports Changed(true) for the whole collection.
		/// </summary>
		protected internal virtual void SetIndex(int Value) {
			int current = this.IndexInCollection();
			if (current >= 0 && current != Value) {
				owner.itemList.Move(current, Value);
				Changed(true);
			}
		}
		/// <summary>
		/// The base version stores no name and only signals that this item changed.
		/// </summary>
		protected internal virtual void SetDisplayName([System.Runtime.InteropServices.In()]string Value) {
			Changed(false);
		}
		/// <summary>
		/// With a non-null Collection, the item is listed and has an ID by the time the constructor
		/// returns.
		/// </summary>
		public TCollectionItem(TCollection Collection) {
			TPersistentHelper.Create(this);
			SetCollection(Collection);
		}
		public virtual void Dispose() {
			if (!Disposed_) {
				SetCollection(null);
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Formats the owner's name path and this item's index into the pattern, so owner path
		/// Form1.Columns and index 2 give Form1.Columns[2]. Without an owner the result is just the
		/// class name.
		/// </summary>
		public virtual string GetNamePath() {
			if (owner != null) {
				string format = "%s[%d]";
				object[] args = new object[2];
				args[0] = owner.GetNamePath();
				args[1] = Index;
				return Borland.Vcl.SysUtils.Unit.Format(format, args);
			}
			return ClassName((object)Borland.Delphi.System.Unit.GetMetaFromObject(this) as TCollectionItem.TCollectionItemMetaclass);
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public TCollection Collection {
			get {
				return owner;
			}
			set {
				SetCollection(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public int ID {
			get {
				return itemId;
			}
		}
		/// <summary>
		/// Reading does a linear search; setting moves the item within its collection.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public int Index {
			get {
				return this.IndexInCollection();
			}
			set {
				SetIndex(value);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public string DisplayName {
			get {
				return GetDisplayName();
			}
			[param: System.Runtime.InteropServices.In()]
			set {
				SetDisplayName(value);
			}
		}
		protected internal virtual void AssignTo(MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo(this, Dest);
		}
		void IOwnedObject.AssignTo(MarshalByRefObject Dest) {
			this.AssignTo(Dest);
		}
		protected internal virtual void DefineProperties(TFiler Filer) {
			TPersistentHelper.DefineProperties(this, Filer);
		}
		void IOwnedObject.DefineProperties(TFiler Filer) {
			this.DefineProperties(Filer);
		}
		public virtual void Assign(MarshalByRefObject Source) {
			TPersistentHelper.Assign(this, Source);
		}
		public virtual IDesignerNotify GetRootDesigner() {
			return TPersistentHelper.GetRootDesigner(this);
		}
		public void Free() {
			Borland.Delphi.System.TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
		public Borland.Delphi.System.ClassReference ClassType() {
			return Borland.Delphi.System.TObjectHelper.ClassType(this);
		}
		public static string ClassName(TCollectionItem.TCollectionItemMetaclass Self) {
			return Borland.Delphi.System.TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TCollectionItem.TCollectionItemMetaclass Self, [System.Runtime.InteropServices.In()]string Name) {
			return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
		public static Borland.Delphi.System.ClassReference ClassParent(TCollectionItem.TCollectionItemMetaclass Self) {
			return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(TCollectionItem.TCollectionItemMetaclass Self) {
			return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TCollectionItem.TCollectionItemMetaclass Self, Borland.Delphi.System.ClassReference AClass) {
			return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static MemberInfo MethodAddress(TCollectionItem.TCollectionItemMetaclass Self, [System.Runtime.InteropServices.In()]string AName) {
			return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TCollectionItem.TCollectionItemMetaclass Self, MemberInfo ACode) {
			return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In()]string AName) {
			return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);
		}
		static TCollectionItem() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		}
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TCollectionItemMetaclass : Borland.Delphi.System.ClassReference {
			static public TCollectionItem.TCollectionItemMetaclass Instance;
			public TCollectionItemMetaclass() {
				FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle;
			}
			static TCollectionItemMetaclass() {
				Instance = new TCollectionItem.TCollectionItemMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TCollectionItem).TypeHandle);
			}
			/// <summary>
			/// Used by TCollection.Add; the new item attaches itself to Collection in its
			/// constructor.
			/// </summary>
			public virtual object CreateInstance(TCollection Collection) {
				return new TCollectionItem(Collection);
			}
		}
	}
	/// <summary>
	/// Alias marker whose GetOriginalType names the item metaclass; the TAliasType attributes on
	/// ItemClass refer to it.
	/// </summary>
	public class TCollectionItemClass : TAliasTypeBase {
		public TCollectionItemClass() {}
		public Type GetOriginalType() {
			return typeof(TCollectionItem.TCollectionItemMetaclass);
		}
	}
	public class TMemoryStream : TCustomMemoryStream {
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TMemoryStreamClass : TCustomMemoryStream.CustomMemoryStreamMetaclass {
			static public TMemoryStream.TMemoryStreamClass Instance;
			public TMemoryStreamClass() : base() {
				FInstanceTypeHandle = typeof(TMemoryStream).TypeHandle;
				FClassParent = TCustomMemoryStream.CustomMemoryStreamMetaclass.Prototype;
			}
			static TMemoryStreamClass() {
				Instance = new TMemoryStream.TMemoryStreamClass();
				RuntimeHelpers.RunClassConstructor(typeof(TMemoryStream).TypeHandle);
			}
			public override object CreateInstance() {
				return new TMemoryStream();
			}
		}
		internal int MemoryLength() {
			return ((Array)FMemory).Length;
		}
		/// <summary>
		/// Realloc may round newCapacity up. That value goes only into this local copy, and the
		/// returned array becomes FMemory.
		/// </summary>
		internal void ResizeMemory(int newCapacity) {
			FMemory = Realloc(ref newCapacity);
		}
		protected internal int Capacity {
			get {
				return this.MemoryLength();
			}
			set {
				this.ResizeMemory(value);
			}
		}
		/// <summary>
		/// Shrinks the buffer to an empty array and resets size and position to zero.
		/// </summary>
		public void Clear() {
			this.ResizeMemory(0);
			base.FSize = 0;
			this.FPosition = (long)(0);
		}
		/// <summary>
		/// Rewinds the source, sizes this stream to the source's full size truncated to int, and
		/// reads all of it into FMemory. An empty source leaves an empty stream and skips the read.
		/// </summary>
		public void LoadFromStream(TStream Stream) {
			Stream.Position = (long)(0);
			int LSize = (int)Stream.Size;
			SetSize((long)(LSize));
			if (LSize != 0) {
				Stream.ReadBuffer(FMemory, LSize);
			}
		}
		/// <summary>
		/// The finally frees the file stream even when loading fails.
		/// </summary>
		public void LoadFromFile([System.Runtime.InteropServices.In()]string FileName) {
			TStream LStream = (TStream)new TFileStream(FileName, (ushort)(32));
			try {
				LoadFromStream(LStream);
			}
			finally {
				LStream.Free();
			}
		}
		/// <summary>
		/// Resizes before updating FSize, so Realloc compares the request with the old size when
		/// deciding whether to round. A position beyond the new end is moved to the end: position
		/// 500 with new size 100 leaves it at 100.
		/// </summary>
		protected internal override void SetSize(long NewSize) {
			int LOldPosition = (int)(this.FPosition);
			this.ResizeMemory((int)NewSize);
			base.FSize = NewSize;
			if (LOldPosition > (long)NewSize) {
				Seek((long)(0), TSeekOrigin.soEnd);
			}
		}
		/// <summary>
		/// Returns Count, or 0 when the position or Count is negative or the end would not pass
		/// offset 0. For example, writing 100 bytes into an empty stream gives an end of 100;
		/// Realloc rounds the capacity to 8192, and size and position become 100. A later 50-byte
		/// write fits without reallocating and leaves size and position at 150.
		/// </summary>
		public override int Write([System.Runtime.InteropServices.In()]byte[] Buffer, int Offset, int Count) {
			if (this.FPosition >= (long)(0) && Count >= 0) {
				int LEnd = (int)(this.FPosition + (long)Count);
				if (LEnd > 0) {
					if (LEnd > base.FSize) {
						int LCapacity;
						byte[] LMemory;
						LMemory = Memory;
						LCapacity = ((LMemory != null) ? LMemory.Length : 0);
						if (LEnd > LCapacity) {
							this.ResizeMemory(LEnd);
						}
						base.FSize = LEnd;
					}
					Array.Copy(Buffer, Offset, Memory, (long)(this.FPosition), Count);
					this.FPosition = LEnd;
					return Count;
				}
			}
			return 0;
		}
		static TMemoryStream() {
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		}
		public TMemoryStream() {}
		/// <summary>
		/// A positive capacity that differs from the current size is rounded up to a multiple of
		/// 8192 and written back through NewCapacity: 100 becomes 8192 and 8193 becomes 16384. If
		/// the length is unchanged, the current array is returned. Otherwise a new array is made
		/// with the first min(old, new) bytes copied, and a negative capacity gives an empty array.
		/// </summary>
		protected internal virtual byte[] Realloc(ref int NewCapacity) {
			int LOldLength, LCopyLength;
			byte[] LResult, LNewMemory, LOldMemory;
			if (NewCapacity > 0 && NewCapacity != base.FSize) {
				NewCapacity = (int)((long)(NewCapacity + 8191 & -8192));
			}
			LResult = FMemory;
			LOldLength = ((LResult != null) ? LResult.Length : 0);
			if (NewCapacity != LOldLength) {
				LOldMemory = LResult;
				int LNewLength;
				if (NewCapacity < 0) {
					LNewLength = 0;
				} else {
					LNewLength = NewCapacity;
				}
				LNewMemory = (new byte[LNewLength]);
				if (NewCapacity > 0) {
					if (LOldMemory != null) {
						if ((LCopyLength = LOldMemory.Length) > NewCapacity) {
							LCopyLength = NewCapacity;
						}
						if (LCopyLength > 0) {
							Array.Copy(LOldMemory, 0, LNewMemory, 0, LCopyLength);
						}
					}
				}
				LResult = LNewMemory;
			}
			return LResult;
		}
	}
}
