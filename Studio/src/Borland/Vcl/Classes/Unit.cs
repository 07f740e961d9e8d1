/*
 * Provides shared runtime services for component streaming. These are a locked class registry
 * looked up by name, integer/identifier converter lookup, pluggable global component finders,
 * resolution of pending cross-component references, default-value tests that decide whether a
 * property is worth writing, hex conversion, and a queue of calls run on the main thread. The
 * static constructor forces the dependent units to initialize, registers Finalization, and then
 * runs Initialization. Initialization creates the sync lock and event, the namespace lock, the
 * class registry and the fixup list, and installs two hooks into the system unit. Fixup resolution
 * takes GlobalNameSpace as a writer first and the FixupReferences list lock second, and releases
 * them in reverse.
 */
using Borland.Delphi.System;
using Borland.Vcl.ActiveX;
using Borland.Vcl.Classes;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using Borland.Vcl.TypInfo;
using Borland.Vcl.Variants;
using Borland.Vcl.Windows;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Borland.Vcl.Classes
{
	/// <summary>
	/// Every member is static, and the shared state is set up by the static constructor at the end
	/// of the class.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Set to -1 by the static constructor; no method in this class reads it.
		/// </summary>
		public static int CurrentGroup;

		/// <summary>
		/// Created in Initialization; GlobalFixupReferences upgrades the caller's hold on it to a
		/// writer lock for the whole resolution pass, so it must exist before that method runs.
		/// </summary>
		public static ReaderWriterLock GlobalNameSpace;

		/// <summary>
		/// Optional hook; when set, IsUniqueGlobalComponentName returns its answer and does not
		/// consult the global finders.
		/// </summary>
		public static TIsUniqueGlobalComponentName IsUniqueGlobalComponentNameProc;

		public static TNotifyEvent WakeMainThread;

		/// <summary>
		/// Manual-reset event created in Initialization; SignalSyncEvent sets it and it stays set
		/// until WaitSyncEvent or CheckSynchronize resets it.
		/// </summary>
		public static ManualResetEvent SyncEvent;

		/// <summary>
		/// Thread-safe list of IntToIdentEntry records that may be null, in which case both lookups
		/// return null; it is scanned from the end, so a later entry for a type overrides an
		/// earlier one.
		/// </summary>
		internal static TThreadList IntToIdentMappings;

		/// <summary>
		/// Created in Initialization; GetClass reads it only between Lock and Unlock.
		/// </summary>
		internal static ClassRegistry ClassRegistry;

		/// <summary>
		/// List of TFindGlobalComponent delegates, possibly null; FindGlobalComponent calls them
		/// newest first.
		/// </summary>
		internal static TList GlobalComponentFinders;

		/// <summary>
		/// Each thread has its own copy, which starts as null on every thread.
		/// </summary>
		[ThreadStatic]
		internal static TList ThreadLocalList;

		/// <summary>
		/// Indexed by position: 0 is Begin, 1 is Current, 2 is End.
		/// </summary>
		internal static readonly SeekOrigin[] SeekOrigins;

		/// <summary>
		/// Pending FixupEntry records for references not yet resolved; created in Initialization
		/// and guarded by its own list lock.
		/// </summary>
		internal static TThreadList FixupReferences;

		/// <summary>
		/// Sixteen entries, indexed by a nibble value 0..15 in BinToHex.
		/// </summary>
		internal static readonly byte[] HexDigits;

		/// <summary>
		/// HexToBin reads it at index text byte minus 48 for text bytes 48 through 102, so it has
		/// exactly 55 entries.
		/// </summary>
		internal static readonly short[] HexValues;

		internal static readonly byte[] SpaceBytes;

		/// <summary>
		/// Queue of SyncCall items for the main thread; CheckSynchronize detaches the whole list by
		/// swapping it with null while holding SyncLock and the list's own monitor.
		/// </summary>
		internal static TList SyncQueue;

		/// <summary>
		/// Guards the SyncQueue swap and the call loop; created in CreateSyncEvent and freed in
		/// DestroySyncEvent.
		/// </summary>
		internal static object SyncLock;

		/// <summary>
		/// Five levels from lowest to highest, indexed by position 0..4.
		/// </summary>
		internal static readonly ThreadPriority[] ThreadPriorities;

		[ThreadStatic]
		internal static bool ThreadFlagOne;

		[ThreadStatic]
		internal static bool ThreadFlagTwo;

		[ThreadStatic]
		internal static bool ThreadFlagThree;

		/// <summary>
		/// Never returns normally: it throws the exception built by EStreamError.CreateFmt from the
		/// class-not-found resource string, with className as the single format argument.
		/// </summary>
		internal static void ThrowClassNotFound([In] string className)
		{
			throw EStreamError.CreateFmt(EClassNotFound.EClassNotFoundClass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(RTLConsts.Unit), "Borland.Vcl.RTLConsts:SClassNotFound"), new object[]
			{
				className
			});
		}

		/// <summary>
		/// Returns null rather than throwing when the name is unknown; the registry lock is
		/// released in finally even if the lookup throws.
		/// </summary>
		public static ClassReference GetClass([In] string AClassName)
		{
			ClassReference result;
			Unit.ClassRegistry.Lock();
			try
			{
				result = Unit.ClassRegistry.FindClassByName(AClassName);
			}
			finally
			{
				Unit.ClassRegistry.Unlock();
			}
			return result;
		}

		/// <summary>
		/// Same lookup as GetClass, but a missing class raises the class-not-found error instead of
		/// returning null.
		/// </summary>
		public static ClassReference FindClass([In] string AClassName)
		{
			ClassReference classReference = Unit.GetClass(AClassName);
			if (classReference == null)
			{
				Unit.ThrowClassNotFound(AClassName);
			}
			return classReference;
		}

		/// <summary>
		/// Walks the owner chain upward, counting the component itself as owned. OwnedBy(x, x) is
		/// true. If x is owned by y and y has no owner, OwnedBy(x, z) for any other z ends when the
		/// chain reaches null and returns false. A null AComponent returns true whatever AOwner is.
		/// </summary>
		public static bool OwnedBy(Component AComponent, Component AOwner)
		{
			bool result = true;
			if (AComponent != null)
			{
				do
				{
					if (object.Equals(AComponent, AOwner))
					{
						return result;
					}
					AComponent = TComponentHelper.get_Owner(AComponent);
				}
				while (AComponent != null);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Searches from the newest entry down while holding the list lock for the whole scan. It
		/// returns null when the mapping list is null or no entry's IntegerType equals
		/// AIntegerType.
		/// </summary>
		public static TIntToIdent FindIntToIdent(Type AIntegerType)
		{
			TIntToIdent result = null;
			if (Unit.IntToIdentMappings != null)
			{
				TList tList = Unit.IntToIdentMappings.LockList();
				try
				{
					for (int i = tList.Count - 1; i >= 0; i--)
					{
						IntToIdentEntry entry = tList[i] as IntToIdentEntry;
						if (AIntegerType.Equals(entry.IntegerType))
						{
							result = entry.IntToIdent;
							Borland.Delphi.System.Unit.ExceptObject = null;
							break;
						}
					}
				}
				finally
				{
					Unit.IntToIdentMappings.UnlockList();
				}
			}
			return result;
		}

		/// <summary>
		/// Same search as FindIntToIdent, returning the IdentToInt half of the matching entry
		/// instead.
		/// </summary>
		public static TIdentToInt FindIdentToInt(Type AIntegerType)
		{
			TIdentToInt result = null;
			if (Unit.IntToIdentMappings != null)
			{
				TList tList = Unit.IntToIdentMappings.LockList();
				try
				{
					for (int i = tList.Count - 1; i >= 0; i--)
					{
						IntToIdentEntry entry = tList[i] as IntToIdentEntry;
						if (AIntegerType.Equals(entry.IntegerType))
						{
							result = entry.IdentToInt;
							Borland.Delphi.System.Unit.ExceptObject = null;
							break;
						}
					}
				}
				finally
				{
					Unit.IntToIdentMappings.UnlockList();
				}
			}
			return result;
		}

		/// <summary>
		/// Asks each registered finder, newest first, and returns the first non-null component. It
		/// returns null when there are no finders or none resolves the name.
		/// </summary>
		public static Component FindGlobalComponent([In] string Name)
		{
			Component result = null;
			if (Unit.GlobalComponentFinders != null)
			{
				for (int i = Unit.GlobalComponentFinders.Count - 1; i >= 0; i--)
				{
					result = (Unit.GlobalComponentFinders[i] as TFindGlobalComponent)(Name);
					if (result != null)
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// A name counts as unique when the hook says so, or, with no hook, when no finder can
		/// resolve it.
		/// </summary>
		public static bool IsUniqueGlobalComponentName([In] string Name)
		{
			if (Unit.IsUniqueGlobalComponentNameProc != null)
			{
				return Unit.IsUniqueGlobalComponentNameProc(Name);
			}
			return Unit.FindGlobalComponent(Name) == null;
		}

		/// <summary>
		/// Compares the first count bytes of both arrays, so both need at least count elements; a
		/// count of 0 returns true.
		/// </summary>
		internal static bool BytesEqualPrefix([In] byte[] left, [In] byte[] right, int count)
		{
			bool result = false;
			for (int i = 0; i < count; i++)
			{
				if (left[i] != right[i])
				{
					return result;
				}
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Serializes the collection with root as both Root and LookupRootComponent; the writer is
		/// freed in finally even if writing throws.
		/// </summary>
		internal static void WriteCollectionToStream(TStream stream, TCollection collection, Component root)
		{
			TWriter tWriter = new TWriter(stream, 1024);
			tWriter.Root = root;
			tWriter.LookupRootComponent = root;
			try
			{
				tWriter.WriteCollection(collection);
			}
			finally
			{
				tWriter.Free();
			}
		}

		/// <summary>
		/// Two collections are equal when they share a class and count and their streamed forms are
		/// byte-identical, each written with its own owner as root. Different classes or counts
		/// return false without streaming anything.
		/// </summary>
		public static bool CollectionsEqual(TCollection C1, TCollection C2, Component Owner1, Component Owner2)
		{
			bool result = false;
			if (object.Equals(C1.ClassType(), C2.ClassType()) && C1.Count == C2.Count)
			{
				TMemoryStream LStream = new TMemoryStream();
				try
				{
					Unit.WriteCollectionToStream(LStream, C1, Owner1);
					TMemoryStream LOtherStream = new TMemoryStream();
					try
					{
						Unit.WriteCollectionToStream(LOtherStream, C2, Owner2);
						// Sizes are compared first so BytesEqualPrefix never reads past the
						// shorter buffer; the size is narrowed to int for the byte count.
						result = (LStream.Size == LOtherStream.Size && Unit.BytesEqualPrefix(LStream.Memory, LOtherStream.Memory, (int)LStream.Size));
					}
					finally
					{
						LOtherStream.Free();
					}
				}
				finally
				{
					LStream.Free();
				}
			}
			return result;
		}

		/// <summary>
		/// Does nothing for a null instance or when no root designer is returned; otherwise
		/// forwards the component and operation to that designer's Notification.
		/// </summary>
		internal static void NotifyDesigner(MarshalByRefObject instance, MarshalByRefObject component, TOperation operation)
		{
			if (instance != null)
			{
				IDesignerNotify rootDesigner = (Borland.Delphi.System.Unit.As(instance, typeof(TPersistentHelper)) as IOwnedObject).GetRootDesigner();
				if (rootDesigner != null)
				{
					rootDesigner.Notification(component, operation);
				}
			}
		}

		/// <summary>
		/// Delegates to the list's own CompareStrings on the strings stored at both indexes, so the
		/// result follows that list's comparison.
		/// </summary>
		internal static int CompareStringListItems(TStringList list, int index1, int index2)
		{
			return list.CompareStrings(list.FItems[index1].FString, list.FItems[index2].FString);
		}

		/// <summary>
		/// Resolves a path of component names one segment at a time, each looked up by
		/// FindComponent under the previous component. Segments end at '.', '-' or a NUL char.
		/// After a segment, one '.', then one '-', then one '&gt;' are skipped if present, so
		/// "Form1.Panel1-&gt;Button1" and "Panel1.Button1" both parse. Returns null for a null or
		/// empty path or when any segment is not found.
		/// </summary>
		public static Component FindNestedComponent(Component Root, [In] string NamePath)
		{
			Component result = null;
			if (!string.IsNullOrEmpty(NamePath))
			{
				Component LCurrent = Root;
				// i is a 1-based position; NamePath[i - 1] reads the char at position i.
				int i = 1;
				int LPathLength = NamePath?.Length ?? 0;
				while (i <= LPathLength)
				{
					int LStart = i;
					while (i <= LPathLength)
					{
						char LChar = NamePath[i - 1];
						if (LChar == '\0' || LChar == '-' || LChar == '.')
						{
							break;
						}
						i++;
					}
					// Copy is given the 1-based start LStart and the segment length; for "A.B" the
					// first segment is start 1, length 1.
					string name = Borland.Delphi.System.Unit.Copy(NamePath, LStart, i - LStart);
					Component LFound = TComponentHelper.FindComponent(LCurrent, name);
					// A segment named Owner (case-insensitive) that matches no child leaves the
					// walk on the current component instead of failing.
					if (LFound == null && SysUtils.Unit.SameText(name, "Owner"))
					{
						LFound = LCurrent;
					}
					if (LFound == null)
					{
						return result;
					}
					if (i <= LPathLength)
					{
						if (NamePath[i - 1] == '.')
						{
							i++;
						}
						if (i <= LPathLength)
						{
							if (NamePath[i - 1] == '-')
							{
								i++;
							}
							if (i <= LPathLength && NamePath[i - 1] == '>')
							{
								i++;
							}
						}
					}
					LCurrent = LFound;
				}
				result = LCurrent;
			}
			return result;
		}

		/// <summary>
		/// Adds target to Items only if it is listed in neither Items nor Extras.
		/// </summary>
		internal static void AddFixupTarget([In] ref ListPair pair, MarshalByRefObject target)
		{
			if (pair.Items.IndexOf(target) < 0 && pair.Extras.IndexOf(target) < 0)
			{
				pair.Items.Add(target);
			}
		}

		/// <summary>
		/// Moves target out of Items and into Extras without duplicating it, so AddFixupTarget
		/// refuses it for the rest of the pass.
		/// </summary>
		internal static void RemoveFixupTarget([In] ref ListPair pair, MarshalByRefObject target)
		{
			int index = pair.Items.IndexOf(target);
			if (index != -1)
			{
				pair.Items.Delete(index);
			}
			if (pair.Extras.IndexOf(target) < 0)
			{
				pair.Extras.Add(target);
			}
		}

		/// <summary>
		/// Resolves pending references whose root component can now be found and removes those
		/// entries. It then clears csFixups on components left with no unresolved entry.
		/// </summary>
		public static void GlobalFixupReferences()
		{
			ListPair pair = default(ListPair);
			LockCookie lockCookie = Unit.GlobalNameSpace.UpgradeToWriterLock(int.MaxValue);
			try
			{
				TList tList = Unit.FixupReferences.LockList();
				try
				{
					// With nothing pending, no helper lists are created.
					if (tList.Count > 0)
					{
						pair.Items = new TList();
						try
						{
							pair.Extras = new TList();
							try
							{
								int i = 0;
								// The index advances only when an entry stays; deleting an entry
								// shifts the next one into slot i.
								while (i < tList.Count)
								{
									FixupEntry entry = tList[i] as FixupEntry;
									Component component = Unit.FindGlobalComponent(entry.RootName);
									// An entry is dropped when its root exists or when the
									// property already holds an object; only a found root triggers
									// ResolveReference.
									if (component != null || TypInfo.Unit.GetObjectProp(entry.Instance, entry.PropInfo, null) != null)
									{
										if (component != null)
										{
											object reference = Unit.FindNestedComponent(component, entry.Name);
											entry.ResolveReference(reference);
										}
										// An instance is added to Items only if it has not been
										// seen with an unresolved entry in Extras. Any instance
										// with an unresolved entry is moved back out of Items, so
										// Items ends up holding instances whose remaining fixups
										// are all resolved.
										Unit.AddFixupTarget(ref pair, entry.Instance);
										tList.Delete(i);
										entry.ReleaseInstance();
									}
									else
									{
										Unit.RemoveFixupTarget(ref pair, entry.Instance);
										i++;
									}
								}
							}
							finally
							{
								// Extras is freed before the csFixups pass, which reads only
								// Items.
								pair.Extras.Free();
							}
							int count = pair.Items.Count;
							for (int j = 0; j < count; j++)
							{
								MarshalByRefObject marshalByRefObject = pair.Items[j] as MarshalByRefObject;
								if (marshalByRefObject is Component)
								{
									Component fixedComponent = marshalByRefObject as Component;
									// Clears only the csFixups bit and keeps the other state
									// flags; instances in Items that are not components are
									// skipped.
									TComponentHelper.SetComponentStateFlags(fixedComponent, (TComponentState)(ushort)((ushort)TComponentHelper.GetComponentStateFlags(fixedComponent) & ~(ushort)TComponentState.csFixups));
								}
							}
						}
						finally
						{
							pair.Items.Free();
						}
					}
				}
				finally
				{
					Unit.FixupReferences.UnlockList();
				}
			}
			finally
			{
				// Downgrading restores the lock state this thread held before the upgrade.
				Unit.GlobalNameSpace.DowngradeFromWriterLock(ref lockCookie);
			}
		}

		/// <summary>
		/// Drops pending fixups matching both filters. A null Root matches any InstanceRoot, and a
		/// null or empty RootName matches any root name, compared case-insensitively. With both
		/// empty, every pending entry is removed. It scans backward so deletions do not skip
		/// entries.
		/// </summary>
		public static void RemoveFixupReferences(Component Root, [In] string RootName)
		{
			if (Unit.FixupReferences != null)
			{
				TList tList = Unit.FixupReferences.LockList();
				try
				{
					for (int i = tList.Count - 1; i >= 0; i--)
					{
						FixupEntry entry = tList[i] as FixupEntry;
						if ((Root == null || object.Equals(entry.InstanceRoot, Root)) && (string.IsNullOrEmpty(RootName) || SysUtils.Unit.SameText(RootName, entry.RootName)))
						{
							tList.Delete(i);
							entry.ReleaseInstance();
						}
					}
				}
				finally
				{
					Unit.FixupReferences.UnlockList();
				}
			}
		}

		/// <summary>
		/// Throws EReadError carrying the given message.
		/// </summary>
		internal static void ThrowReadError([In] string message) => throw new EReadError(message);

		internal static void ThrowInvalidPropertyValue()
			=> Unit.ThrowReadError(Borland.Delphi.System.Unit.LoadResourceString(typeof(RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidPropertyValue"));

		/// <summary>
		/// Formats the unknown-property resource string with propertyName and throws the result.
		/// </summary>
		internal static void ThrowUnknownProperty([In] string propertyName)
		{
			throw EStreamError.CreateFmt(EReadError.EReadErrorClassInfo.Instance5, Borland.Delphi.System.Unit.LoadResourceString(typeof(RTLConsts.Unit), "Borland.Vcl.RTLConsts:SUnknownProperty"), new object[]
			{
				propertyName
			});
		}

		/// <summary>
		/// Removes every pending entry for the same instance and property as fixup, including fixup
		/// itself if listed. It reads FixupReferences without a null check, so Initialization must
		/// have run.
		/// </summary>
		internal static void RemoveFixupsFor(FixupEntry fixup)
		{
			TList tList = Unit.FixupReferences.LockList();
			try
			{
				for (int i = tList.Count - 1; i >= 0; i--)
				{
					FixupEntry entry = tList[i] as FixupEntry;
					if (object.Equals(entry.Instance, fixup.Instance) && object.Equals(entry.PropInfo, fixup.PropInfo))
					{
						entry.ReleaseInstance();
						tList.Delete(i);
					}
				}
			}
			finally
			{
				Unit.FixupReferences.UnlockList();
			}
		}

		/// <summary>
		/// True only when Ancestor and RootAncestor are both non-null and Root's class inherits
		/// from RootAncestor's class; Root itself is not null-checked.
		/// </summary>
		public static bool AncestorIsValid(MarshalByRefObject Ancestor, Component Root, Component RootAncestor)
		{
			return Ancestor != null && RootAncestor != null && TObjectHelper.InheritsFrom(Borland.Delphi.System.Unit.GetMetaFromObject(Root), TObjectHelper.ClassType(RootAncestor));
		}

		/// <summary>
		/// When state.Error is set (AncestorIsValid returned true), the ancestor's value is the
		/// reference; otherwise the declared default is. A declared default of int.MinValue means
		/// there is none. With a declared default of 0, value 0 returns true; with int.MinValue it
		/// returns false even for value 0.
		/// </summary>
		internal static bool IsDefaultOrdinal([In] ref LookupState state)
		{
			int ordProp = TypInfo.Unit.GetOrdProp(state.Value, state.Address);
			if (state.Error)
			{
				return ordProp == TypInfo.Unit.GetOrdProp(state.Instance, state.Address);
			}
			int ordPropDefault = TypInfo.Unit.GetOrdPropDefault(state.Address);
			return ordPropDefault != int.MinValue && ordProp == ordPropDefault;
		}

		/// <summary>
		/// Without an ancestor only 0.0 counts as default; floats have no declared-default lookup
		/// here.
		/// </summary>
		internal static bool IsDefaultFloat([In] ref LookupState state)
		{
			double floatProp = TypInfo.Unit.GetFloatProp(state.Value, state.Address);
			if (state.Error)
			{
				return floatProp == TypInfo.Unit.GetFloatProp(state.Instance, state.Address);
			}
			return floatProp == 0.0;
		}

		/// <summary>
		/// Like IsDefaultFloat: the ancestor's value is the reference when state.Error is set,
		/// otherwise only 0 counts.
		/// </summary>
		internal static bool IsDefaultInt64([In] ref LookupState state)
		{
			long int64Prop = TypInfo.Unit.GetInt64Prop(state.Value, state.Address);
			if (state.Error)
			{
				return int64Prop == TypInfo.Unit.GetInt64Prop(state.Instance, state.Address);
			}
			return int64Prop == 0L;
		}

		/// <summary>
		/// Without an ancestor only the empty string counts as default.
		/// </summary>
		internal static bool IsDefaultString([In] ref LookupState state)
		{
			string wideStrProp = TypInfo.Unit.GetWideStrProp(state.Value, state.Address);
			if (state.Error)
			{
				return Borland.Delphi.System.Unit.CompareStrings(wideStrProp, TypInfo.Unit.GetWideStrProp(state.Instance, state.Address)) == 0;
			}
			return Borland.Delphi.System.Unit.CompareStrings(wideStrProp, "") == 0;
		}

		/// <summary>
		/// Two components count as the same when the first is owned by state.Component, the second
		/// by state.Owner, and their names match case-insensitively. A null on either side gives
		/// false.
		/// </summary>
		internal static bool SameComponentIdentity([In] ref LookupState state, Component component, Component ancestorComponent)
		{
			return component != null && object.Equals(TComponentHelper.get_Owner(component), state.Component) && ancestorComponent != null && object.Equals(TComponentHelper.get_Owner(ancestorComponent), state.Owner) && SysUtils.Unit.SameText(TComponentHelper.get_Name(component), TComponentHelper.get_Name(ancestorComponent));
		}

		/// <summary>
		/// The default is null unless state.Error is set; then it is the ancestor's object,
		/// replaced by holder.Value when SameComponentIdentity pairs them, so a different but
		/// same-named component still matches.
		/// </summary>
		internal static bool IsDefaultObjectValue([In] ref ValueHolder holder, [In] ref LookupState state)
		{
			object defaultValue = null;
			if (state.Error)
			{
				defaultValue = TypInfo.Unit.GetObjectProp(state.Instance, state.Address, null);
				if (Unit.SameComponentIdentity(ref state, defaultValue as Component, holder.Value as Component))
				{
					defaultValue = holder.Value;
				}
			}
			return object.Equals(holder.Value, defaultValue);
		}

		/// <summary>
		/// A null value is default unless an ancestor holds a non-null object. A non-null
		/// MarshalByRefObject that is not a plain component, including any subcomponent, is never
		/// default. Other components are default when they match the ancestor or have an empty
		/// Name. Non-null values of any other type stay default.
		/// </summary>
		internal static bool IsDefaultClass([In] ref LookupState state)
		{
			ValueHolder holder = default(ValueHolder);
			bool result = true;
			holder.Value = TypInfo.Unit.GetObjectProp(state.Value, state.Address, null);
			if (holder.Value == null && !Unit.IsDefaultObjectValue(ref holder, ref state))
			{
				result = false;
			}
			else if (holder.Value is MarshalByRefObject)
			{
				if (holder.Value is Component && (TComponentHelper.get_ComponentStyle(holder.Value as Component) & TComponentStyle.csSubComponent) == 0)
				{
					if (!Unit.IsDefaultObjectValue(ref holder, ref state) && Borland.Delphi.System.Unit.CompareStrings(TComponentHelper.get_Name(holder.Value as Component), "") != 0)
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Without an ancestor the value matches only when null. With one, it matches the same
		/// reference as the ancestor's interface value, or, when that value is a component, a pair
		/// accepted by SameComponentIdentity.
		/// </summary>
		internal static bool MatchesInterfaceValue([In] ref LookupState state, [In] ref ComponentHolder holder)
		{
			bool result = holder.Value == null;
			if (state.Error)
			{
				object interfaceProp = TypInfo.Unit.GetInterfaceProp(state.Instance, state.Address);
				result = (holder.Value == interfaceProp);
				if (!result && interfaceProp is Component)
				{
					result = Unit.SameComponentIdentity(ref state, interfaceProp as Component, holder.Component);
				}
			}
			return result;
		}

		/// <summary>
		/// Non-component interface values, null included, are default unless an ancestor has a
		/// non-null value. Component-backed values are default when they match the ancestor or the
		/// component has an empty Name.
		/// </summary>
		internal static bool IsDefaultInterfaceProperty([In] ref LookupState state)
		{
			ComponentHolder holder = default(ComponentHolder);
			bool result = true;
			holder.Value = TypInfo.Unit.GetInterfaceProp(state.Value, state.Address);
			if (holder.Value == null || !(holder.Value is Component))
			{
				if (state.Error && TypInfo.Unit.GetInterfaceProp(state.Instance, state.Address) != null)
				{
					result = false;
				}
			}
			else
			{
				holder.Component = holder.Value as Component;
				if (!Unit.MatchesInterfaceValue(ref state, ref holder) && Borland.Delphi.System.Unit.CompareStrings(TComponentHelper.get_Name(holder.Component), "") != 0)
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// The callback gets the first chance to name the method. If it leaves the name empty, the
		/// name is looked up in the root's class by the method's code. An empty result means no
		/// name was found.
		/// </summary>
		internal static string GetMethodName([In] ref LookupState state, TMethod method)
		{
			string methodName = "";
			if (state.MethodCallback != null)
			{
				state.MethodCallback(state.Writer, method, ref methodName);
			}
			if (Borland.Delphi.System.Unit.CompareStrings(methodName, "") == 0)
			{
				methodName = TObjectHelper.MethodName(Borland.Delphi.System.Unit.GetMetaFromObject(state.Root), method.Code);
			}
			return methodName;
		}

		/// <summary>
		/// A method is default when its code equals the ancestor's (or is null when there is no
		/// ancestor), or when it has code but no name can be found for it.
		/// </summary>
		internal static bool IsDefaultMethod([In] ref LookupState state)
		{
			MemberInfo memberInfo = null;
			TMethod methodProp = TypInfo.Unit.GetMethodProp(state.Value, state.Address);
			if (state.Error)
			{
				memberInfo = TypInfo.Unit.GetMethodProp(state.Instance, state.Address).Code;
			}
			return object.Equals(methodProp.Code, memberInfo) || (methodProp.Code != null && Borland.Delphi.System.Unit.CompareStrings(Unit.GetMethodName(ref state, methodProp), "") == 0);
		}

		/// <summary>
		/// Without an ancestor only a clear variant is default; with one, VarSameValue against the
		/// ancestor's value decides.
		/// </summary>
		internal static bool IsDefaultVariant([In] ref LookupState state)
		{
			object variantProp = TypInfo.Unit.GetVariantProp(state.Value, state.Address);
			if (state.Error)
			{
				return Variants.Unit.VarSameValue(variantProp, TypInfo.Unit.GetVariantProp(state.Instance, state.Address));
			}
			return Variants.Unit.VarIsClear(variantProp);
		}

		/// <summary>
		/// Decides whether a property's current value on Instance equals its default, so a writer
		/// can skip it. OnGetLookupInfo may supply ancestor instance, owner, root and component.
		/// When these pass AncestorIsValid, the ancestor's value is the reference; otherwise fixed
		/// or declared defaults are. Each property kind goes to its own IsDefault helper.
		/// </summary>
		public static bool IsDefaultPropertyValue(object Instance, MemberInfo PropInfo, TGetLookupInfoEvent OnGetLookupInfo, [DefaultParameterValue(null)] TWriter Writer, [DefaultParameterValue(null)] TFindMethodNameEvent OnFindMethodName)
		{
			LookupState state = default(LookupState);
			state.MethodCallback = OnFindMethodName;
			state.Writer = Writer;
			state.Address = PropInfo;
			state.Value = Instance;
			state.Instance = null;
			state.Owner = null;
			state.Root = null;
			state.Component = null;
			bool result;
			try
			{
				if (OnGetLookupInfo != null)
				{
					OnGetLookupInfo(ref state.Instance, ref state.Owner, ref state.Root, ref state.Component);
				}
				state.Error = Unit.AncestorIsValid(state.Instance, state.Owner, state.Component);
				result = true;
				// A property that cannot be read, or that is read-only and not a class property
				// holding a csSubComponent component, keeps true and so counts as default.
				if (TypInfo.Unit.CanRead(state.Address) && (TypInfo.Unit.CanWrite(state.Address) || (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(state.Address)) == TTypeKind.tkClass && TypInfo.Unit.GetObjectProp(state.Value, state.Address, null) is Component && (TComponentHelper.get_ComponentStyle(TypInfo.Unit.GetObjectProp(state.Value, state.Address, null) as Component) & TComponentStyle.csSubComponent) != 0)))
				{
					TTypeKind kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(state.Address));
					switch (kind)
					{
					case TTypeKind.tkInteger:
					case TTypeKind.tkChar:
					case TTypeKind.tkEnumeration:
					case TTypeKind.tkSet:
					case TTypeKind.tkWChar:
						result = Unit.IsDefaultOrdinal(ref state);
						break;
					case TTypeKind.tkFloat:
						result = Unit.IsDefaultFloat(ref state);
						break;
					case TTypeKind.tkString:
					case TTypeKind.tkLString:
					case TTypeKind.tkWString:
						result = Unit.IsDefaultString(ref state);
						break;
					case TTypeKind.tkClass:
						result = Unit.IsDefaultClass(ref state);
						break;
					case TTypeKind.tkMethod:
						result = Unit.IsDefaultMethod(ref state);
						break;
					case TTypeKind.tkVariant:
						result = Unit.IsDefaultVariant(ref state);
						break;
					case TTypeKind.tkInt64:
						result = Unit.IsDefaultInt64(ref state);
						break;
					case TTypeKind.tkInterface:
						result = Unit.IsDefaultInterfaceProperty(ref state);
						break;
					default:
						// Property kinds with no helper raise an assertion failure.
						Borland.Delphi.System.Unit.AssertError("Can't deal with Kind: " + kind.ToString(), "C:\\Builds\\TP\\clr\\rtl\\Borland.Vcl.Classes.pas", 9703);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				object exceptionObject = ex;
				if (ex is RuntimeWrappedException)
				{
					exceptionObject = (ex as RuntimeWrappedException).WrappedException;
				}
				Borland.Delphi.System.Unit.ExceptObject = exceptionObject;
				result = false;
				Borland.Delphi.System.Unit.ExceptObject = null;
			}
			return result;
		}

		/// <summary>
		/// Writes two text bytes per input byte, high nibble first, so Text needs 2 * Count bytes
		/// from TextOffset. For example, input byte 0x3C writes HexDigits[3] and then
		/// HexDigits[12].
		/// </summary>
		public static void BinToHex([In] byte[] Buffer, int BufOffset, ref byte[] Text, int TextOffset, int Count)
		{
			for (int i = 0; i < Count; i++)
			{
				Text[TextOffset + (i << 1)] = Unit.HexDigits[Buffer[BufOffset + i] >> 4];
				Text[TextOffset + 1 + (i << 1)] = Unit.HexDigits[Buffer[BufOffset + i] & 15];
			}
		}

		/// <summary>
		/// Reads two text bytes per output byte and returns how many bytes it produced. It stops at
		/// the first pair with a byte below 48 or from 103 up. With Count 4 and a bad byte in the
		/// third pair, it returns 2 and leaves the later Buffer bytes untouched.
		/// </summary>
		public static int HexToBin([In] byte[] Text, int TextOffset, byte[] Buffer, int BufOffset, int Count)
		{
			int result = 0;
			for (int i = 0; i < Count; i++)
			{
				byte high = Text[TextOffset + (i << 1)];
				if (high < 48 || high >= 103)
				{
					break;
				}
				byte low = Text[TextOffset + 1 + (i << 1)];
				if (low < 48 || low >= 103)
				{
					break;
				}
				// Each text byte minus 48 indexes HexValues; the high value is shifted left four
				// bits and OR'ed with the low one.
				Buffer[BufOffset + i] = (byte)(Unit.HexValues[Text[TextOffset + (i << 1)] - 48] << 4 | Unit.HexValues[Text[TextOffset + 1 + (i << 1)] - 48]);
				result++;
			}
			return result;
		}

		/// <summary>
		/// Creates the lock and the initially unset manual-reset event used by CheckSynchronize; a
		/// zero event handle raises the last OS error.
		/// </summary>
		internal static void CreateSyncEvent()
		{
			Unit.SyncLock = new object();
			Unit.SyncEvent = new ManualResetEvent(false);
			if (Unit.SyncEvent.Handle == System.IntPtr.Zero)
			{
				SysUtils.Unit.RaiseLastOSError();
			}
		}

		/// <summary>
		/// Frees SyncLock through a local because FreeAndNil takes a ref variable, writes the
		/// nulled reference back, then closes the event.
		/// </summary>
		internal static void DestroySyncEvent()
		{
			object obj = Unit.SyncLock;
			SysUtils.Unit.FreeAndNil(ref obj);
			Unit.SyncLock = obj;
			Unit.SyncEvent.Close();
		}

		internal static void ResetSyncEvent()
		{
			Unit.SyncEvent.Reset();
		}

		/// <summary>
		/// Waits up to timeout milliseconds and resets the event only if it was signalled, since a
		/// manual-reset event otherwise stays set; true is the exitContext argument.
		/// </summary>
		internal static void WaitSyncEvent(int timeout)
		{
			if (Unit.SyncEvent.WaitOne(timeout, true))
			{
				Unit.ResetSyncEvent();
			}
		}

		internal static void SignalSyncEvent()
		{
			Unit.SyncEvent.Set();
		}

		/// <summary>
		/// Runs queued calls on the main thread and returns whether any ran; any other thread gets
		/// EThread. A positive Timeout waits for the event first, otherwise the event is just
		/// reset. The queue is detached in one swap and its calls run oldest first.
		/// </summary>
		public static bool CheckSynchronize([DefaultParameterValue(0)] int Timeout)
		{
			if (!object.Equals(Thread.CurrentThread, Borland.Delphi.System.Unit.MainThread()))
			{
				throw new EThread(Borland.Delphi.System.Unit.LoadResourceString(typeof(RTLConsts.Unit), "Borland.Vcl.RTLConsts:SCheckSynchronizeError"));
			}
			if (Timeout > 0)
			{
				Unit.WaitSyncEvent(Timeout);
			}
			else
			{
				Unit.ResetSyncEvent();
			}
			TList tList = null;
			Monitor.Enter(Unit.SyncLock);
			bool result;
			try
			{
				if (Unit.SyncQueue != null)
				{
					Monitor.Enter(Unit.SyncQueue);
					TList queue = Unit.SyncQueue;
					// SyncQueue becomes null, since tList was null, and tList takes the old queue,
					// so later callers find SyncQueue empty.
					Unit.SyncQueue = tList;
					tList = queue;
					Monitor.Exit(tList);
				}
				try
				{
					result = (tList?.Count > 0);
					if (result)
					{
						while (tList.Count > 0)
						{
							SyncCall call = (SyncCall)tList[0];
							tList.Delete(0);
							// SyncLock is released while the call runs and re-taken afterward, so
							// other threads are not blocked on it for the call's duration.
							Monitor.Exit(Unit.SyncLock);
							try
							{
								try
								{
									call.SyncRec.FMethod();
								}
								catch (Exception ex)
								{
									// An exception from the call is stored on its SyncRec instead
									// of propagating, so the remaining calls still run.
									Borland.Delphi.System.Unit.ExceptObject = ex;
									call.SyncRec.FSynchronizeException = ex;
									Borland.Delphi.System.Unit.ExceptObject = null;
								}
							}
							finally
							{
								Monitor.Enter(Unit.SyncLock);
							}
							// Only callers that are waiting get their event set; calls flagged by
							// Queued get no signal.
							if (!call.Queued)
							{
								call.Signal.Set();
							}
						}
					}
				}
				finally
				{
					tList.Free();
				}
			}
			finally
			{
				Monitor.Exit(Unit.SyncLock);
			}
			return result;
		}

		/// <summary>
		/// Installed as the system unit's free-notify hook. Destroying is called only for
		/// components with no site, or with a site whose class is TComponentSite or descends from
		/// it; other instances are ignored.
		/// </summary>
		internal static void DestroyOrphanComponent(object instance)
		{
			if (instance is Component)
			{
				Component component = instance as Component;
				ISite site = component.Site;
				if (site == null || TObjectHelper.InheritsFrom(Borland.Delphi.System.Unit.GetMetaFromObject(site as object), TComponentSite.ComponentSiteMetaclass.Prototype))
				{
					TComponentHelper.Destroying(component);
				}
			}
		}

		/// <summary>
		/// Installed as the class-name hook; it maps exactly Component and MarshalByRefObject to
		/// fixed display names and returns className unchanged for every other type.
		/// </summary>
		internal static string GetClassDisplayName(Type type, [In] string className)
		{
			if (type.Equals(typeof(Component)))
			{
				return "TComponent";
			}
			if (type.Equals(typeof(MarshalByRefObject)))
			{
				return "TPersistent";
			}
			return className;
		}

		/// <summary>
		/// Registered with AddFinalization by the static constructor; it tears down only the sync
		/// lock and event.
		/// </summary>
		public static void Finalization()
		{
			Unit.DestroySyncEvent();
		}

		/// <summary>
		/// Called by the static constructor after the dependent units are initialized; it creates
		/// the shared objects the rest of this class relies on and installs both hooks.
		/// </summary>
		public static void Initialization()
		{
			Unit.CreateSyncEvent();
			Unit.GlobalNameSpace = new ReaderWriterLock();
			Unit.ClassRegistry = new ClassRegistry();
			Unit.FixupReferences = new TThreadList();
			Borland.Delphi.System.Unit.VCLFreeNotify = new TVCLFreeNotify(Unit.DestroyOrphanComponent);
			Borland.Delphi.System.Unit.VCLGetClassName = new TVCLGetClassName(Unit.GetClassDisplayName);
		}

		/// <summary>
		/// Fills the lookup tables, forces the listed units' static constructors to run so their
		/// state is ready, registers Finalization, and calls Initialization last.
		/// </summary>
		static Unit()
		{
			Unit.CurrentGroup = -1;
			Unit.SeekOrigins = new SeekOrigin[]
			{
				SeekOrigin.Begin,
				SeekOrigin.Current,
				SeekOrigin.End
			};
			Unit.HexDigits = new byte[]
			{
				48, 49, 50, 51, 52, 53, 54, 55, 56, 57,
				65, 66, 67, 68, 69, 70
			};
			Unit.HexValues = new short[]
			{
				0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
				-1, -1, -1, -1, -1, -1, -1,
				10, 11, 12, 13, 14, 15,
				-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
				-1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
				-1, -1, -1, -1, -1, -1,
				10, 11, 12, 13, 14, 15
			};
			Unit.SpaceBytes = new byte[]
			{
				32,
				32
			};
			Unit.ThreadPriorities = new ThreadPriority[]
			{
				ThreadPriority.Lowest,
				ThreadPriority.BelowNormal,
				ThreadPriority.Normal,
				ThreadPriority.AboveNormal,
				ThreadPriority.Highest
			};
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StrUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysConst.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils.Unit).TypeHandle);
			Borland.Delphi.System.Unit.AddFinalization(new _FinalizeHandler(Unit.Finalization));
			Unit.Initialization();
		}
	}
}
