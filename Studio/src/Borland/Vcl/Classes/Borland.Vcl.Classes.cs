/*
 * Implements component ownership, naming, free notification, design-time position and disposal as
 * static methods that take the component as Self. Per-component state lives on the TComponentSite
 * returned by GetSiteObject. InsertComponent and RemoveComponent validate the change, link or
 * unlink the child in the owner's nj list and its nn back-reference, bind the owner's same-named
 * field and broadcast Notification to the owner's children. Create subscribes HandleDisposed,
 * which marks the tree as destroying, notifies linked components, frees children and leaves the
 * owner, in that order. Instance members forward to the statics using FInstance, and calls between
 * components go through IComponentLike after a Unit.As cast.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Types;
using Borland.Vcl.Classes;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Messages;
using System.Reflection;
using System.Security;
using System.ComponentModel;
namespace Borland.Vcl.Classes
{
    /// <summary>
    /// Helper type whose static methods carry the logic; the instance members near the end expose
    /// the same operations for the helper's FInstance, both as explicit IComponentLike and
    /// IOwnedObject members and as internal methods usable as delegates.
    /// </summary>
    [global::System.CLSCompliantAttribute(false)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class TComponentHelper : TPersistentHelper, IComponentLike, IOwnedObject
    { //class static helpers for TComponent
        internal static Component GetComponentAt(Component Self, int Index)
        {
            // All reads and writes of component state in this class go through GetSiteObject, so a
            // component without a site gets one on first access here.
            TComponentSite site = GetSiteObject(Self);
            // A component that never had a child has a null nj list rather than an empty one, so
            // any index is reported as a list-index error carrying Index; with a list present,
            // range checking is left to the TList indexer.
            if (site.nj == null) 
                TList.Error(TList.TListMetaclass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListIndexError"), Index);
            return site.nj[Index] as Component;
        }
        
        internal static int CountComponents(Component Self)
        {
            TComponentSite site = GetSiteObject(Self);
            // A null list means no owned components, so 0 is returned instead of touching the
            // list.
            if (site.nj != null) 
                return site.nj.Count;
            else 
                return 0;
        }
        
        internal static int ComponentIndexOf(Component Self)
        {
            TComponentSite ownerSite;
            // Stays -1 both when Self has no owner and when the owner's list does not contain
            // Self.
            int index = -1;
            if (get_Owner(Self) != null)
            {
                ownerSite = GetSiteObject(get_Owner(Self));
                if (ownerSite.nj != null) 
                    index = ownerSite.nj.IndexOf(Self);
            }
            return index;
        }
        
        internal static TComponentState ReadComponentState(Component Self)
        {
            return GetSiteObject(Self).nm;
        }
        
        internal static TComponentStyle ReadComponentStyle(Component Self)
        {
            return GetSiteObject(Self).nl;
        }
        
        internal static int ReadDesignInfo(Component Self)
        {
            return GetSiteObject(Self).nk;
        }
        
        internal static TList ReadFreeNotifiers(Component Self)
        {
            return GetSiteObject(Self).b;
        }
        
        internal static Component ReadOwner(Component Self)
        {
            return GetSiteObject(Self).nn;
        }
        
        /// <summary>
        /// Links in both directions: the child is appended to Self's nj list, created on first use,
        /// and the child's nn is set to Self, which is the value get_Owner later reads; no
        /// validation or notification happens here, that is InsertComponent's job.
        /// </summary>
        internal static void AttachComponent(Component Self, Component AComponent)
        {
            TComponentSite site = GetSiteObject(Self);
            if (site.nj == null) 
                site.nj = new TList();
            site.nj.Add(AComponent);
            TComponentSite childSite = GetSiteObject(AComponent);
            childSite.nn = Self;
        }
        
        internal static void ReadDesignInfoHigh(Component Self, TReader Reader)
        {
            TComponentSite site = GetSiteObject(Self);
            // Replaces only the upper 16 bits and keeps the lower ones; for example nk = 6553650
            // (100 << 16 | 50) reading 7 becomes 7 << 16 | 50 = 458802.
            site.nk = (site.nk & 65535) | (Reader.ReadInteger() << 16);
        }
        
        internal static void ReadDesignInfoLow(Component Self, TReader Reader)
        {
            TComponentSite site = GetSiteObject(Self);
            // Keeps the upper 16 bits and masks the read value to 16 bits, so reading 70000 stores
            // 70000 & 65535 = 4464 in the lower half.
            site.nk = (site.nk & -65536) | (Reader.ReadInteger() & 65535);
        }
        
        /// <summary>
        /// Reverse of AttachComponent; the child's nn is cleared first, then it is removed from
        /// Self's list.
        /// </summary>
        internal static void DetachComponent(Component Self, Component AComponent)
        {
            TComponentSite site;
            TComponentSite childSite = GetSiteObject(AComponent);
            childSite.nn = null;
            site = GetSiteObject(Self);
            site.nj.Remove(AComponent);
            // Once the last child is gone the list is freed and set back to null, which is what
            // ends the while loop in DestroyComponents and keeps CountComponents returning 0.
            if (site.nj.Count == 0)
            {
                site.nj.Free();
                site.nj = null;
            }
        }
        
        /// <summary>
        /// Removes only one direction of a free-notification link; RemoveFreeNotification calls
        /// this twice to drop both. A missing list or an absent entry is tolerated, and an emptied
        /// list is freed and nulled.
        /// </summary>
        internal static void DetachFreeNotifier(Component Self, Component AComponent)
        {
            TComponentSite site = GetSiteObject(Self);
            if (site.b != null)
            {
                site.b.Remove(AComponent);
                if (site.b.Count == 0)
                {
                    site.b.Free();
                    site.b = null;
                }
            }
        }
        
        internal static void StoreComponentStyle(Component Self, TComponentStyle Value)
        {
            GetSiteObject(Self).nl = Value;
        }
        
        internal static void StoreComponentState(Component Self, TComponentState Value)
        {
            GetSiteObject(Self).nm = Value;
        }
        
        /// <summary>
        /// Moves Self within its owner's list. The target index is clamped to 0..Count-1, and
        /// nothing happens when Self has no owner or is not found in the list.
        /// </summary>
        internal static void MoveComponentIndex(Component Self, int NewIndex)
        {
            TList siblings;
            int currentIndex;
            int count;
            TComponentSite site = GetSiteObject(Self);
            // A component without an owner has no sibling list, so the request is ignored.
            if (get_Owner(Self) == null)
                return;
            siblings = GetSiteObject(get_Owner(Self)).nj;
            currentIndex = siblings.IndexOf(Self);
            if (currentIndex >= 0)
            {
                count = siblings.Count;
                // Worked clamp: with three siblings and Self at index 0, NewIndex 7 becomes 2;
                // after Delete the list has two items, so Insert at 2 appends Self at the end.
                if (NewIndex < 0) 
                    NewIndex = 0;
                if (NewIndex >= count) 
                    NewIndex = count - 1;
                // Skipping equal indices avoids a pointless delete and reinsert at the same place.
                if (NewIndex != currentIndex)
                {
                    siblings.Delete(currentIndex);
                    siblings.Insert(NewIndex, Self);
                }
            }
        }
        
        internal static void StoreFreeNotifiers(Component Self, TList Value)
        {
            GetSiteObject(Self).b = Value;
        }
        
        internal static void StoreDesignInfo(Component Self, int Value)
        {
            GetSiteObject(Self).nk = Value;
        }
        
        /// <summary>
        /// Looks up a member of the owner under the component's current name via FieldAddress; only
        /// when that yields a FieldInfo is it set to Self or cleared. Because the lookup is by
        /// name, SetName must clear before renaming and set after.
        /// </summary>
        internal static void SetOwnerFieldReference(Component Self, bool Enable)
        {
            FieldInfo field;
            if (get_Owner(Self) != null)
            {
                field = Borland.Delphi.System.TObjectHelper.FieldAddress(get_Owner(Self), get_Name(Self)) as FieldInfo;
                if (field != null)
                    if (Enable)
                        field.SetValue(get_Owner(Self), Self);
                    else 
                        field.SetValue(get_Owner(Self), null);
            }
        }
        
        internal static void WriteDesignInfoHigh(Component Self, TWriter Writer)
        {
            TComponentSite site = GetSiteObject(Self);
            // The cast to uint makes the shift logical, so a negative nk still yields a value in
            // 0..65535 for the upper half.
            Writer.WriteInteger((int)((uint)site.nk >> 16));
        }
        
        internal static void WriteDesignInfoLow(Component Self, TWriter Writer)
        {
            TComponentSite site = GetSiteObject(Self);
            // Writes the lower 16 bits; together with WriteDesignInfoHigh this splits nk into two
            // integers for streaming.
            Writer.WriteInteger((site.nk) & 65535);
        }
        

        /// <summary>
        /// Property-style accessor pairs below only forward to the Read and Store methods, so the
        /// flag and notifier state they expose is the same site data.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        internal static TComponentState GetComponentStateFlags(Component Self)
        {
            return ReadComponentState(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        internal static void SetComponentStateFlags(Component Self, TComponentState Value)
        {
            StoreComponentState(Self, Value);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        internal static TList GetFreeNotifiers(Component Self)
        {
            return ReadFreeNotifiers(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        internal static void SetFreeNotifiers(Component Self, TList Value)
        {
            StoreFreeNotifiers(Self, Value);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static TComponentStyle get_FComponentStyle(Component Self)
        {
            return ReadComponentStyle(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static void set_FComponentStyle(Component Self, TComponentStyle Value)
        {
            StoreComponentStyle(Self, Value);
        }
        
        /// <summary>
        /// Sets the site's Name directly with no identifier check, duplicate check or owner field
        /// update; SetName performs those around its call to this method.
        /// </summary>
        public static void ChangeName(Component Self, [global::System.Runtime.InteropServices.InAttribute()] [TComponentName] string NewName)
        {
            GetSiteObject(Self).Name = NewName;
        }
        
        public static void DefineProperties(Component Self, TFiler Filer)
        {
            // Without a Component ancestor the comparison is against 0, so a component at position
            // 0,0 writes neither Left nor Top.
            int Ancestor = 0;
            int OldPosition = ReadDesignInfo(Self);
            if ((Filer.Ancestor as Component) != null)
                Ancestor = ReadDesignInfo(Filer.Ancestor as Component);
            // The high halves are compared using an arithmetic shift, which gives the same equality
            // result as an unsigned one.
            Filer.DefineProperty("Left", new TReaderProc(((TComponentHelper)Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper))).ReadDesignInfoHighInstance), new TWriterProc(((TComponentHelper)Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper))).WriteDesignInfoHighInstance), !(((OldPosition >> 16) == (Ancestor >> 16))));
            // Each half is streamed only when it differs from the ancestor's; for example
            // OldPosition 100 << 16 | 50 against an ancestor at 100 << 16 | 20 writes Top only.
            Filer.DefineProperty("Top", new TReaderProc(((TComponentHelper)Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper))).ReadDesignInfoLowInstance), new TWriterProc(((TComponentHelper)Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper))).WriteDesignInfoLowInstance), !(((OldPosition & 65535) == (Ancestor & 65535))));
        }
        
        /// <summary>
        /// Default implementation enumerates nothing; GetChildOwner returns null and GetChildParent
        /// returns Self.
        /// </summary>
        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root)
        {
        }
        
        public static Component GetChildOwner(Component Self)
        {
            return null;
        }
        
        public static Component GetChildParent(Component Self)
        {
            return Self;
        }
        
        [return: TComponentName]
        public static string GetName(Component Self)
        {
            return GetSiteObject(Self).nh;
        }
        
        public static MarshalByRefObject GetOwner(Component Self)
        {
            return get_Owner(Self);
        }
        
        /// <summary>
        /// Lazily gives the component a TComponentSite on first use, which is why the other
        /// accessors never check for a null site.
        /// </summary>
        public static TComponentSite GetSiteObject(Component Self)
        {
            if (Self.Site == null) 
                Self.Site = new TComponentSite(Self, null) as ISite;
            if (Self.Site is TComponentSite)
                return (TComponentSite)(Self.Site);
            else 
                return new TComponentSite(Self, null);
        }
        
        [return: Borland.Vcl.Variants.Variant]
        public static object GetTag(Component Self)
        {
            return GetSiteObject(Self).ni;
        }
        
        /// <summary>
        /// Runs when the Component's Disposed event fires. Destroying comes first so the whole
        /// subtree carries csDestroying before any notification goes out.
        /// </summary>
        public static void HandleDisposed(Component Self, object Sender, EventArgs Args)
        {
            Destroying(Self);
            if (GetFreeNotifiers(Self) != null)
                while (GetFreeNotifiers(Self) != null && GetFreeNotifiers(Self).Count > 0)
                    (Borland.Delphi.System.Unit.As(GetFreeNotifiers(Self)[GetFreeNotifiers(Self).Count - 1] as Component, typeof(TComponentHelper)) as IComponentLike).Notification(Self, TOperation.opRemove);
            // Children are freed before Self leaves its owner, so the owner is notified about Self
            // only after its subtree is gone.
            DestroyComponents(Self);
            if (get_Owner(Self) != null) 
                RemoveComponent(get_Owner(Self), Self);
        }
        
        public static void Loaded(Component Self)
        {
            // Clears only csLoading and leaves other state flags untouched.
            SetComponentStateFlags(Self, GetComponentStateFlags(Self) & ~TComponentState.csLoading);
        }
        
        public static void Notification(Component Self, Component AComponent, TOperation Operation)
        {
            // A removed component's free-notification link with Self is dropped in both directions
            // before the broadcast, so Self keeps no reference to it.
            if (Operation == TOperation.opRemove)
                if (AComponent != null)
                    RemoveFreeNotification(Self, AComponent);
            int index;
            TComponentSite site = GetSiteObject(Self);
            if (site.nj != null)
            {
                // Walks children from last to first, forwarding the same component and operation
                // to each child's Notification.
                index = site.nj.Count - 1;
                if (index >= 0)
                {
                    do
                    {
                        (Borland.Delphi.System.Unit.As(site.nj[index] as Component, typeof(TComponentHelper)) as IComponentLike).Notification(AComponent, Operation);
                        index--;
                        // A child's handler may remove siblings; clamping keeps the index inside
                        // the shrunken list, e.g. with three children, if notifying index 2
                        // removes two of them, index 1 becomes 0.
                        if (index >= site.nj.Count)
                            index = site.nj.Count - 1;
                    } while (!(index < 0));
                }
            }
        }
        
        public static void PaletteCreated(Component Self)
        {
        }
        
        public static void ReadState(Component Self, TReader Reader)
        {
            Reader.ReadData(Self);
        }
        
        /// <summary>
        /// Sets or clears csAncestor on Self and recursively on every owned component at any depth.
        /// </summary>
        public static void SetAncestor(Component Self, bool Value)
        {
            if (Value)
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) | TComponentState.csAncestor);
            else 
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) & ~TComponentState.csAncestor);
            int last = get_ComponentCount(Self) - 1;
            for (int index = 0; index <= last; index++)
                SetAncestor(get_Components(Self, index), Value);
        }
        
        /// <summary>
        /// With SetChildren true, csDesigning is propagated to the whole owned subtree; with false
        /// only Self changes.
        /// </summary>
        public static void SetDesigning(Component Self, bool Value, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool SetChildren)
        {
            if (Value)
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) | TComponentState.csDesigning);
            else 
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) & ~TComponentState.csDesigning);
            if (SetChildren)
            {
                int last = get_ComponentCount(Self) - 1;
                for (int index = 0; index <= last; index++)
                    SetDesigning(get_Components(Self, index), Value, true);
            }
        }
        
        /// <summary>
        /// Unlike SetAncestor and SetDesigning, this and SetDesignInstance change only Self's
        /// flags.
        /// </summary>
        public static void SetInline(Component Self, bool Value)
        {
            if (Value)
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) | TComponentState.csInline);
            else 
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) & ~TComponentState.csInline);
        }
        
        public static void SetDesignInstance(Component Self, bool Value)
        {
            if (Value)
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) | TComponentState.csDesignInstance);
            else 
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) & ~TComponentState.csDesignInstance);
        }
        
        public static void SetName(Component Self, [global::System.Runtime.InteropServices.InAttribute()] [TComponentName] string NewName)
        {
            // Renaming to the current name is a no-op, so no validation or owner field rebinding
            // occurs.
            if (get_Name(Self) != NewName)
            {
                // An empty or null name skips the identifier check, which lets a component be
                // unnamed; any other name must pass IsValidIdent or SInvalidName is raised with
                // the name.
                if (!string.IsNullOrEmpty(NewName))
                    if (!Borland.Vcl.SysUtils.Unit.IsValidIdent(NewName, false))
                    {
                        throw EComponentError.CreateFmt(EComponentError.EComponentErrorClass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidName"), new object[]{NewName});
                    }
                // An owned component is validated by its owner, where the duplicate check applies;
                // an unowned one validates against itself with a null component, which skips the
                // duplicate check.
                if (get_Owner(Self) != null) 
                    (Borland.Delphi.System.Unit.As(get_Owner(Self), typeof(TComponentHelper)) as IComponentLike).ValidateRename(Self, get_Name(Self), NewName);
                else 
                    (Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper)) as IComponentLike).ValidateRename(null, get_Name(Self), NewName);
                // Clear, rename, set: the owner field is found by name, so the old field is
                // cleared under the old name and the new one bound under the new name.
                SetOwnerFieldReference(Self, false);
                ChangeName(Self, NewName);
                SetOwnerFieldReference(Self, true);
            }
        }
        
        public static void SetChildOrder(Component Self, Component Child, int Order)
        {
        }
        
        public static void SetTag(Component Self, [Borland.Vcl.Variants.Variant] object Value)
        {
            GetSiteObject(Self).ni = Value;
        }
        
        public static void Updating(Component Self)
        {
            SetComponentStateFlags(Self, GetComponentStateFlags(Self) | TComponentState.csUpdating);
        }
        
        public static void Updated(Component Self)
        {
            SetComponentStateFlags(Self, GetComponentStateFlags(Self) & ~TComponentState.csUpdating);
        }

        public static void UpdateRegistry(ClassReference Self, bool Register, [global::System.Runtime.InteropServices.InAttribute()] string ClassID, [global::System.Runtime.InteropServices.InAttribute()] string ProgID)
        {
        }

        public static void ValidateRename(Component Self, Component AComponent, [global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName)
        {
            // Raises SDuplicateName only for a real name change of a component owned by Self when
            // another child already has the new name. SameText makes the comparisons
            // case-insensitive, so Button1 to button1 never counts as a duplicate, and an empty
            // NewName never matches because FindComponent returns null for it.
            if ((AComponent != null) && (!Borland.Vcl.SysUtils.Unit.SameText(CurName, NewName)) && object.Equals(get_Owner(AComponent), Self) && (FindComponent(Self, NewName) != null))
            {
                throw EComponentError.CreateFmt(EComponentError.EComponentErrorClass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SDuplicateName"), new object[]{NewName});
            }
            // At design time validation is forwarded up the owner chain, so each designing
            // ancestor gets a chance to reject the rename.
            if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0)
                if (get_Owner(Self) != null) 
                    (Borland.Delphi.System.Unit.As(get_Owner(Self), typeof(TComponentHelper)) as IComponentLike).ValidateRename(AComponent, CurName, NewName);
        }
        
        /// <summary>
        /// Called on the child being inserted, with the prospective owner as AComponent; it asks
        /// the owner's ValidateInsert, whose base version accepts everything.
        /// </summary>
        public static void ValidateContainer(Component Self, Component AComponent)
        {
            (Borland.Delphi.System.Unit.As(AComponent, typeof(TComponentHelper)) as IComponentLike).ValidateInsert(Self);
        }
        
        public static void ValidateInsert(Component Self, Component AComponent)
        {
        }
        
        public static void WriteState(Component Self, TWriter Writer)
        {
            Writer.WriteData(Self);
        }
        
        public static Component Create(Component Self, Component AOwner)
        {
            // Assigns the style outright, overwriting any earlier style bits.
            set_FComponentStyle(Self, TComponentStyle.csInheritable);
            // Inserting here runs the full validation and notification path, so a duplicate name
            // under AOwner fails construction.
            if (AOwner != null) 
                InsertComponent(AOwner, Self);
            // Subscribes the instance wrapper, so HandleDisposed later runs for the helper's
            // FInstance.
            Self.Disposed += new EventHandler(((TComponentHelper)Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper))).HandleDisposedInstance);
            return Self;
        }
        
        public static void DestroyComponents(Component Self)
        {
            Component child;
            TComponentSite site = GetSiteObject(Self);
            // Loops until DetachComponent or RemoveComponent nulls the list on removing the last
            // child, always taking the last child.
            while (site.nj != null)
            {
                child = site.nj.Last() as Component;
                // Children with free-notification links, and all children of an owner that is both
                // inline and designing, get the full RemoveComponent path with rename validation
                // and notification; others are detached silently before being freed.
                if (((GetComponentStateFlags(child) & TComponentState.csFreeNotification) != 0) || ((site.nm & (TComponentState.csInline | TComponentState.csDesigning)) == (TComponentState.csInline | TComponentState.csDesigning))) 
                    RemoveComponent(Self, child); 
                else 
                    DetachComponent(Self, child);
                Borland.Delphi.System.TObjectHelper.Free(child);
            }
        }
        
        public static void Destroying(Component Self)
        {
            TComponentSite site;
            // The csDestroying guard makes the call idempotent and stops a subtree from being
            // walked twice.
            if ((GetComponentStateFlags(Self) & TComponentState.csDestroying) == 0)
            {
                SetComponentStateFlags(Self, GetComponentStateFlags(Self) | TComponentState.csDestroying);
                site = GetSiteObject(Self);
                if (site.nj != null)
                {
                    int last = site.nj.Count - 1;
                    for (int index = 0; index <= last; index++)
                        Destroying(site.nj[index] as Component);
                }
            }
        }
        
        public static bool ExecuteAction(Component Self, TBasicAction Action)
        {
            bool handled;
            // The action decides whether it handles Self; ExecuteTarget runs only when it does,
            // and the same answer is returned so callers can try other targets.
            handled = Action.HandlesTarget(Self);
            if (handled)
                Action.ExecuteTarget(Self);
            return handled;
        }
        
        public static Component FindComponent(Component Self, [global::System.Runtime.InteropServices.InAttribute()] string AName)
        {
            Component child;
            // An empty or null name never matches, even if a child is unnamed.
            if (!string.IsNullOrEmpty(AName))
            {
                TComponentSite site = GetSiteObject(Self);
                if (site.nj != null)
                {
                    int last = site.nj.Count - 1;
                    // Linear search over direct children only, by case-insensitive name; the first
                    // match wins.
                    for (int index = 0; index <= last; index++)
                    {
                        child = site.nj[index] as Component;
                        if (Borland.Vcl.SysUtils.Unit.SameText(get_Name(child), AName))
                            return child;
                    }
                }
            }
            return null;
        }
        
        public static void FreeNotification(Component Self, Component AComponent)
        {
            // Components that share a non-null owner are not linked through lists, since the
            // owner's broadcast covers them; only csFreeNotification is set for them.
            if ((get_Owner(Self) == null) || (!object.Equals(get_Owner(AComponent), get_Owner(Self))))
            {
                if (((get_ComponentState(Self) | get_ComponentState(AComponent)) & TComponentState.csDestroying) != 0)
                    Borland.Delphi.System.Unit.AssertError("Assertion failure", "C:\\Builds\\TP\\clr\\rtl\\Borland.Vcl.Classes.pas", 11861);
                // The list is created on first use and entries are kept unique by the IndexOf
                // check.
                if (GetFreeNotifiers(Self) == null) 
                    SetFreeNotifiers(Self, new TList());
                if (GetFreeNotifiers(Self).IndexOf(AComponent) < 0)
                {
                    GetFreeNotifiers(Self).Add(AComponent);
                    // The mirror call adds Self to AComponent's list; its own mirror call then
                    // finds the entry already present, which ends the recursion after one round
                    // trip.
                    FreeNotification(AComponent, Self);
                }
            }
            SetComponentStateFlags(Self, GetComponentStateFlags(Self) | TComponentState.csFreeNotification);
        }
        
        public static void RemoveFreeNotification(Component Self, Component AComponent)
        {
            // Removes the link from both sides; each side tolerates an absent entry, so calling
            // this for unlinked components does nothing.
            DetachFreeNotifier(Self, AComponent);
            DetachFreeNotifier(AComponent, Self);
        }
        
        public static Component GetParentComponent(Component Self)
        {
            return null;
        }
        
        public static string GetNamePath(Component Self)
        {
            // Returns the name stored on the component's Site, read directly without going through
            // GetSiteObject.
            return Self.Site.Name;
        }
        
        public static bool HasParent(Component Self)
        {
            return false;
        }
        
        /// <summary>
        /// Order matters: the child checks the container, the owner checks the name with an empty
        /// current name, then the child is linked and its owner field bound before the design flag
        /// spreads and the insert broadcast goes out.
        /// </summary>
        public static void InsertComponent(Component Self, Component AComponent)
        {
            (Borland.Delphi.System.Unit.As(AComponent, typeof(TComponentHelper)) as IComponentLike).ValidateContainer(Self);
            (Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper)) as IComponentLike).ValidateRename(AComponent, "", get_Name(AComponent));
            AttachComponent(Self, AComponent);
            SetOwnerFieldReference(AComponent, true);
            // A child inserted into a designing owner is switched to designing along with its own
            // subtree.
            if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0)
                SetDesigning(AComponent, true, true);
            (Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper)) as IComponentLike).Notification(AComponent, TOperation.opInsert);
        }
        
        /// <summary>
        /// Name validation with an empty new name never triggers the duplicate check; the remove
        /// broadcast runs before detaching, so the child itself still receives it.
        /// </summary>
        public static void RemoveComponent(Component Self, Component AComponent)
        {
            (Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper)) as IComponentLike).ValidateRename(AComponent, get_Name(AComponent), "");
            (Borland.Delphi.System.Unit.As(Self, typeof(TComponentHelper)) as IComponentLike).Notification(AComponent, TOperation.opRemove);
            // The owner field is cleared while the child is still linked, then the child is
            // unlinked and the owner's list may be freed.
            SetOwnerFieldReference(AComponent, false);
            DetachComponent(Self, AComponent);
        }
        
        public static void SetParentComponent(Component Self, Component Value)
        {
        }
        
        /// <summary>
        /// Toggles only csSubComponent and preserves the other style bits.
        /// </summary>
        public static void SetSubComponent(Component Self, bool IsSubComponent)
        {
            if (IsSubComponent)
                set_FComponentStyle(Self, get_FComponentStyle(Self) | TComponentStyle.csSubComponent);
            else 
                set_FComponentStyle(Self, get_FComponentStyle(Self) & ~TComponentStyle.csSubComponent);
        }
        
        public static bool UpdateAction(Component Self, TBasicAction Action)
        {
            bool handled;
            handled = Action.HandlesTarget(Self);
            if (handled)
                Action.UpdateTarget(Self);
            return handled;
        }

        public static bool IsImplementorOf(Component Self, [global::System.Runtime.InteropServices.InAttribute()] object I)
        {
            return object.Equals(I, Self);
        }

        public static bool ReferenceInterface(Component Self, [global::System.Runtime.InteropServices.InAttribute()] object I, TOperation Operation)
        {
            bool Result;
            // Only Component references get free-notification links; for anything else nothing
            // happens and false is returned.
            Result = I is Component;
            if (Result)
                if (Operation == TOperation.opInsert) 
                    FreeNotification((I as Component), Self); 
                else 
                    RemoveFreeNotification(I as Component, Self);
            return Result;
        }
        
        public static void ChangeComponentName(Component Instance, [global::System.Runtime.InteropServices.InAttribute()] string NewName)
        {
            ChangeName(Instance, NewName);
        }
        
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            (Borland.Delphi.System.Unit.As(Instance, typeof(TComponentHelper)) as IComponentLike).SetParentComponent(Parent);
        }
        
        /// <summary>
        /// Indexed and count accessors below forward to GetComponentAt and CountComponents, with
        /// the same null-list behavior.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static Component get_Components(Component Self, int Index)
        {
            return GetComponentAt(Self, Index);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static int get_ComponentCount(Component Self)
        {
            return CountComponents(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static int get_ComponentIndex(Component Self)
        {
            return ComponentIndexOf(Self);
        }
        
        /// <summary>
        /// Assigning ComponentIndex repositions within the owner list with clamping, as in
        /// MoveComponentIndex.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static void set_ComponentIndex(Component Self, int Value)
        {
            MoveComponentIndex(Self, Value);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static TComponentState get_ComponentState(Component Self)
        {
            return ReadComponentState(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static TComponentStyle get_ComponentStyle(Component Self)
        {
            return ReadComponentStyle(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static int get_DesignInfo(Component Self)
        {
            return ReadDesignInfo(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static void set_DesignInfo(Component Self, int Value)
        {
            StoreDesignInfo(Self, Value);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static Component get_Owner(Component Self)
        {
            return ReadOwner(Self);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        [return: TComponentName]
        public static string get_Name(Component Self)
        {
            return GetName(Self);
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static void set_Name(Component Self, [global::System.Runtime.InteropServices.InAttribute()] [TComponentName] string NewName)
        {
            SetName(Self, NewName);
        }

        /// <summary>
        /// Always reports the name as not stored.
        /// </summary>
        public static bool stored_Name(Component Self)
        {
            return false;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        [return: Borland.Vcl.Variants.Variant]
        public static object get_Tag(Component Self)
        {
            return GetTag(Self);
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public static void set_Tag(Component Self, [Borland.Vcl.Variants.Variant] object Value)
        {
            SetTag(Self, Value);
        }

        public static Component NewComponent(ClassReference Self, Component AOwner)
        {
            // For the Component metaclass itself or a plain ClassReference, the type is built with
            // its parameterless constructor and then passed through Create to get the owner and
            // disposal wiring; any other class reference gets the constructor taking the owner
            // directly.
            if (object.Equals(Self, Borland.Delphi.System.Unit.GetMetaFromHandle(typeof(Component).TypeHandle)) || object.Equals(Self.GetType(), typeof(ClassReference)))
                return Create(Activator.CreateInstance(Self.InstanceType(), null) as Component, AOwner);
            else
                return Activator.CreateInstance(Self.InstanceType(), new object[] { AOwner }) as Component;
        }

        /// <summary>
        /// Each wrapper below passes FInstance cast to Component to the static method of the same
        /// role, so behavior is defined once in the static versions.
        /// </summary>
        void IComponentLike.set_Name([global::System.Runtime.InteropServices.InAttribute()] [TComponentName] string NewName)
        {
            set_Name(FInstance as Component, NewName);
        }

        /// <summary>
        /// Internal wrappers like this one give the static methods an instance form that can be
        /// bound as a delegate.
        /// </summary>
        internal bool ReferenceInterfaceInstance([global::System.Runtime.InteropServices.InAttribute()] object I, TOperation Operation)
        {
            return ReferenceInterface(FInstance as Component, I, Operation);
        }

        internal bool IsImplementorOfInstance([global::System.Runtime.InteropServices.InAttribute()] object I)
        {
            return IsImplementorOf(FInstance as Component, I);
        }

        bool IComponentLike.UpdateAction(TBasicAction Action)
        {
            return UpdateAction(FInstance as Component, Action);
        }

        internal void SetSubComponentInstance(bool IsSubComponent)
        {
            SetSubComponent(FInstance as Component, IsSubComponent);
        }

        void IComponentLike.SetParentComponent(Component Value)
        {
            SetParentComponent(FInstance as Component, Value);
        }

        internal void RemoveComponentInstance(Component AComponent)
        {
            RemoveComponent(FInstance as Component, AComponent);
        }

        internal void InsertComponentInstance(Component AComponent)
        {
            InsertComponent(FInstance as Component, AComponent);
        }

        bool IComponentLike.HasParent()
        {
            return HasParent(FInstance as Component);
        }

        string IOwnedObject.GetNamePath()
        {
            return GetNamePath(FInstance as Component);
        }

        Component IComponentLike.GetParentComponent()
        {
            return GetParentComponent(FInstance as Component);
        }

        internal void RemoveFreeNotificationInstance(Component AComponent)
        {
            RemoveFreeNotification(FInstance as Component, AComponent);
        }

        internal void FreeNotificationInstance(Component AComponent)
        {
            FreeNotification(FInstance as Component, AComponent);
        }

        internal Component FindComponentInstance([global::System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return FindComponent(FInstance as Component, AName);
        }

        bool IComponentLike.ExecuteAction(TBasicAction Action)
        {
            return ExecuteAction(FInstance as Component, Action);
        }

        internal void DestroyingInstance()
        {
            Destroying(FInstance as Component);
        }

        /// <summary>
        /// Wrapper for DestroyComponents; as with every wrapper here, the work is done on
        /// FInstance.
        /// </summary>
        internal void DestroyComponentsInstance()
        {
            DestroyComponents(FInstance as Component);
        }

        void IComponentLike.WriteState(TWriter Writer)
        {
            WriteState(FInstance as Component, Writer);
        }

        void IComponentLike.ValidateInsert(Component AComponent)
        {
            ValidateInsert(FInstance as Component, AComponent);
        }

        void IComponentLike.ValidateContainer(Component AComponent)
        {
            ValidateContainer(FInstance as Component, AComponent);
        }

        void IComponentLike.ValidateRename(Component AComponent, [global::System.Runtime.InteropServices.InAttribute()] string CurName, [global::System.Runtime.InteropServices.InAttribute()] string NewName)
        {
            ValidateRename(FInstance as Component, AComponent, CurName, NewName);
        }

        void IComponentLike.Updated()
        {
            Updated(FInstance as Component);
        }

        void IComponentLike.Updating()
        {
            Updating(FInstance as Component);
        }

        internal void SetTagInstance([Borland.Vcl.Variants.Variant] object Value)
        {
            SetTag(FInstance as Component, Value);
        }

        void IComponentLike.SetChildOrder(Component Child, int Order)
        {
            SetChildOrder(FInstance as Component, Child, Order);
        }

        void IComponentLike.SetName([global::System.Runtime.InteropServices.InAttribute()] [TComponentName] string NewName)
        {
            SetName(FInstance as Component, NewName);
        }

        internal void ApplyDesignInstance(bool Value)
        {
            SetDesignInstance(FInstance as Component, Value);
        }

        internal void SetInlineInstance(bool Value)
        {
            SetInline(FInstance as Component, Value);
        }

        internal void SetDesigningInstance(bool Value, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool SetChildren)
        {
            SetDesigning(FInstance as Component, Value, SetChildren);
        }

        internal void SetAncestorInstance(bool Value)
        {
            SetAncestor(FInstance as Component, Value);
        }

        void IComponentLike.ReadState(TReader Reader)
        {
            ReadState(FInstance as Component, Reader);
        }

        void IComponentLike.PaletteCreated()
        {
            PaletteCreated(FInstance as Component);
        }

        /// <summary>
        /// This is the entry that the Notification broadcast loop and HandleDisposed call on other
        /// components after casting them with Unit.As.
        /// </summary>
        void IComponentLike.Notification(Component AComponent, TOperation Operation)
        {
            Notification(FInstance as Component, AComponent, Operation);
        }

        void IComponentLike.Loaded()
        {
            Loaded(FInstance as Component);
        }

        /// <summary>
        /// The handler that Create attaches to the Disposed event.
        /// </summary>
        internal void HandleDisposedInstance(object Sender, EventArgs Args)
        {
            HandleDisposed(FInstance as Component, Sender, Args);
        }

        [return: Borland.Vcl.Variants.Variant]
        internal object GetTagInstance()
        {
            return GetTag(FInstance as Component);
        }

        internal TComponentSite GetSiteObjectInstance()
        {
            return GetSiteObject(FInstance as Component);
        }

        MarshalByRefObject IOwnedObject.GetOwner()
        {
            return GetOwner(FInstance as Component);
        }

        [return: TComponentName]
        internal string GetNameInstance()
        {
            return GetName(FInstance as Component);
        }

        Component IComponentLike.GetChildParent()
        {
            return GetChildParent(FInstance as Component);
        }

        Component IComponentLike.GetChildOwner()
        {
            return GetChildOwner(FInstance as Component);
        }

        void IComponentLike.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren(FInstance as Component, Proc, Root);
        }

        /// <summary>
        /// Reached through IOwnedObject; registers the Left and Top design-position properties for
        /// FInstance.
        /// </summary>
        void IOwnedObject.DefineProperties(TFiler Filer)
        {
            DefineProperties(FInstance as Component, Filer);
        }

        internal void ChangeNameInstance([global::System.Runtime.InteropServices.InAttribute()] [TComponentName] string NewName)
        {
            ChangeName(FInstance as Component, NewName);
        }

        /// <summary>
        /// Bound as the Top writer in DefineProperties.
        /// </summary>
        internal void WriteDesignInfoLowInstance(TWriter Writer)
        {
            WriteDesignInfoLow(FInstance as Component, Writer);
        }

        internal void WriteDesignInfoHighInstance(TWriter Writer)
        {
            // Bound as the Left writer in DefineProperties.
            WriteDesignInfoHigh(FInstance as Component, Writer);
        }

        internal void UpdateOwnerFieldInstance(bool Enable)
        {
            SetOwnerFieldReference(FInstance as Component, Enable);
        }

        internal void StoreDesignInfoInstance(int Value)
        {
            StoreDesignInfo(FInstance as Component, Value);
        }

        internal void StoreFreeNotifiersInstance(TList Value)
        {
            StoreFreeNotifiers(FInstance as Component, Value);
        }

        internal void MoveComponentIndexInstance(int Value)
        {
            MoveComponentIndex(FInstance as Component, Value);
        }

        internal void StoreComponentStateInstance(TComponentState Value)
        {
            StoreComponentState(FInstance as Component, Value);
        }

        internal void StoreComponentStyleInstance(TComponentStyle Value)
        {
            StoreComponentStyle(FInstance as Component, Value);
        }

        internal void DetachFreeNotifierInstance(Component AComponent)
        {
            DetachFreeNotifier(FInstance as Component, AComponent);
        }

        internal void DetachComponentInstance(Component AComponent)
        {
            DetachComponent(FInstance as Component, AComponent);
        }

        /// <summary>
        /// Bound as the Top reader in DefineProperties; only the lower half of the position
        /// changes.
        /// </summary>
        internal void ReadDesignInfoLowInstance(TReader Reader)
        {
            ReadDesignInfoLow(FInstance as Component, Reader);
        }

        internal void ReadDesignInfoHighInstance(TReader Reader)
        {
            // Bound as the Left reader in DefineProperties; only the upper half of the position
            // changes.
            ReadDesignInfoHigh(FInstance as Component, Reader);
        }

        internal void AttachComponentInstance(Component AComponent)
        {
            AttachComponent(FInstance as Component, AComponent);
        }

        internal Component ReadOwnerInstance()
        {
            return ReadOwner(FInstance as Component);
        }

        internal TList ReadFreeNotifiersInstance()
        {
            return ReadFreeNotifiers(FInstance as Component);
        }

        internal int ReadDesignInfoInstance()
        {
            return ReadDesignInfo(FInstance as Component);
        }

        internal TComponentStyle ReadComponentStyleInstance()
        {
            return ReadComponentStyle(FInstance as Component);
        }

        internal TComponentState ReadComponentStateInstance()
        {
            return ReadComponentState(FInstance as Component);
        }

        internal int ComponentIndexOfInstance()
        {
            return ComponentIndexOf(FInstance as Component);
        }

        internal int CountComponentsInstance()
        {
            return CountComponents(FInstance as Component);
        }

        /// <summary>
        /// Subject to the same null-list error reporting as GetComponentAt.
        /// </summary>
        internal Component GetComponentAtInstance(int Index)
        {
            return GetComponentAt(FInstance as Component, Index);
        }

    }
    /* TComponentHelper */
}
