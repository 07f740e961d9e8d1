/*
 * Wraps an ArrayList as a list of object references with Delphi-style members: indexed access,
 * growth, count and capacity control, moves, sorting and set-like merging with another list.
 * Changes that add, replace or remove a non-null item call the virtual Notify hook. Notify does
 * nothing here, so subclasses can track membership by overriding it. Out-of-range values in Put,
 * Move, SetCapacity and SetCount go through Error, which throws EListError with a formatted
 * resource message; the other members leave range errors to ArrayList. The nested metaclass and
 * the static helpers forward class-reference queries to TObjectHelper.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.RTLConsts;
using Borland.Vcl.SysUtils;
namespace Borland.Vcl.Classes
{
	/// <summary>	
	/// Provides a way to maintain a collection of an unlimited number of objects.
	/// </summary>
	public class TList
	{
  /// <summary>
  /// Backing store for every member. The List property returns it as is, so callers who edit it
  /// directly do not trigger Notify.
  /// </summary>
  internal System.Collections.ArrayList Storage;

		protected internal object Get(int Index)
			{ return Storage[Index]; }

		protected internal int GetCount()
			{ return Storage.Count; }

		protected internal int GetCapacity()
			{ return Storage.Capacity; }

		/// <summary>
		/// Growth scales with size. For example, capacity 100 grows by 25 to 125, capacity 10 grows
		/// by 16 to 26, and capacity 0 grows by 4 to 4.
		/// </summary>
		protected internal virtual void Grow() 
		{
			int aCurrentCapacity = Storage.Capacity;
			int aDelta;
			if (aCurrentCapacity > 64)
				aDelta = aCurrentCapacity / 4;
			else
				if (aCurrentCapacity > 8)
				aDelta = 16;
			else
				aDelta = 4;
			SetCapacity(aCurrentCapacity + aDelta);
		}

		protected internal void Put(int Index, object Item)
		{
			// Count is checked here rather than left to ArrayList, so a bad index surfaces as
			// EListError.
			if ((Index < 0)  || (Index >= Count))
				Error(Borland.Delphi.System.Unit.GetMetaFromObject(this) as TListMetaclass, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListIndexError"), Index);
			// Storing an item that equals the current one under object.Equals changes nothing and
			// sends no notifications. Otherwise the old item is reported deleted before the new
			// one is reported added, and nulls are skipped on both sides.
			if (!object.Equals(Item, Storage[Index]))
			{
				object LOldItem = Storage[Index];
				Storage[Index] = Item;
				if (LOldItem != null)
					Notify(LOldItem, TListNotification.lnDeleted);
				if (Item != null)
					Notify(Item, TListNotification.lnAdded);
			}
		}

		/// <summary>
		/// Called after an item enters the list, leaves it or is extracted from it; the body is
		/// empty here.
		/// </summary>
		protected internal virtual void Notify(Object Instance, TListNotification Action) {	}
		
		protected internal void SetCapacity(int NewCapacity)
		{
			// Capacity may not drop below Count. For example, with 10 items, setting capacity 8
			// throws SListCapacityError before Storage is touched.
			if (NewCapacity < Count)
				Error(Borland.Delphi.System.Unit.GetMetaFromObject(this) as TListMetaclass, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListCapacityError"), NewCapacity);
			
			Storage.Capacity = NewCapacity;
		}

		protected internal void SetCount(int NewCount)
		{	
			if (NewCount < 0)
				Error(Borland.Delphi.System.Unit.GetMetaFromObject(this) as TListMetaclass, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListCountError"), NewCount);
			// Growing pads the list with nulls and sends no notifications.
			if (NewCount > Count)
			{
				object[] nullArray = new object[NewCount - Count];
				Storage.AddRange(nullArray);
			}
			else
			{
				// Shrinking copies the tail first so each removed item can be reported after
				// RemoveRange. For example, going from Count 5 to 3 copies items 3 and 4, removes
				// them, then calls Notify twice. Null items in the tail are passed to Notify too.
				object[] wasteffTilekArray = new object[Count - NewCount];
				Storage.CopyTo(NewCount, wasteffTilekArray, 0, Count - NewCount);
				Storage.RemoveRange(NewCount, Count - NewCount);
				
				for (int i = 0; i < wasteffTilekArray.Length; ++i)
					Notify(wasteffTilekArray[i], TListNotification.lnDeleted);
			}
		}

		#region Constructor
		public TList() : base()
		{
      Storage = new System.Collections.ArrayList();
		}
		#endregion

		#region Methods
		public int Add(object Item)
		{
			// ArrayList.Add returns the index of the new item, which equals the Count before the
			// call.
			int Result = Storage.Add(Item);
			if (Item != null)
				Notify(Item, TListNotification.lnAdded);
			return Result;
		}

		public virtual void Clear()
		{
      Storage.Clear();
		}

		public void Delete(int Index)
		{
			object LItem = Storage[Index];
			Storage.RemoveAt(Index);
			if (LItem != null)
				Notify(LItem, TListNotification.lnDeleted);
		}
		
		/// <summary>
		/// Self is not used; the exception class always comes from EListError's class instance, and
		/// Msg is formatted with Data as its one argument.
		/// </summary>
		public static void Error(TListMetaclass Self, [In]string Msg, int Data)
		{	
			throw EListError.CreateFmt(EListError.EListErrorClass.Instance, Msg, Data);
		}

		/// <summary>
		/// Swapping leaves membership unchanged, so no notifications are sent.
		/// </summary>
		public void Exchange(int Index1, int Index2)
		{
			Object aTemp = Storage[Index1];
			Storage[Index1] = Storage[Index2];
			Storage[Index2] = aTemp;
		}

		public TList Expand() 
		{ 
			// Grows only when the list is full, and returns this so calls can be chained.
			if (Storage.Count == Storage.Capacity)
				Grow(); 
			return this;
		}

		public object Extract(object Item)
		{
			int index;
			object Result = null;
			index = IndexOf(Item);
			if (index >= 0)
			{
				// Returns the argument, not the stored element that matched it by Equals. It sends
				// lnExtracted rather than lnDeleted, so overrides can tell the two kinds of
				// removal apart.
				Result = Item;
				Storage.RemoveAt(index);
				Notify(Result, TListNotification.lnExtracted);
			}
			return Result;
		}

		/// <summary>
		/// On an empty list, Get(0) fails inside ArrayList with ArgumentOutOfRangeException, not
		/// EListError.
		/// </summary>
		public object First()
			{ return Get(0); }

		public int IndexOf(Object Item)
		{
			return Storage.IndexOf(Item);
		}

		public void Insert(int Index, Object Item)
		{	
			Storage.Insert(Index, Item);
			if (Item != null)
				Notify(Item, TListNotification.lnAdded);
		}

		/// <summary>
		/// On an empty list this asks for index -1, which ArrayList rejects with
		/// ArgumentOutOfRangeException.
		/// </summary>
		public object Last()
			{ return Get(Count - 1); }

		public void Move(int CurIndex, int NewIndex)
		{	
			// Only NewIndex is validated. The item is removed before it is reinserted, so NewIndex
			// counts positions without it: moving index 0 to 2 in [a,b,c] gives [b,c,a]. No
			// notifications are sent.
			if (CurIndex != NewIndex)
			{
				if ((NewIndex < 0)  || (NewIndex >= Count))
					Error(Borland.Delphi.System.Unit.GetMetaFromObject(this) as TListMetaclass, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListIndexError"), NewIndex);
				Object LItem = Get(CurIndex);
				Storage.RemoveAt(CurIndex);
				Storage.Insert(NewIndex, LItem);
			}
		}

		public int Remove(Object Item)
		{
			// Removes only the first equal item, and returns its former index or -1 if none was
			// found.
			int Result = IndexOf(Item);
			if (Result >= 0)
				Delete(Result);
			return Result;
		}
		
		public void Pack()
		{
			// Walks backward so that deleting index i never shifts an index that has not been
			// visited yet.
			for (int i = Count - 1; i >= 0; i--)
			{
				if (this[i] == null)
					this.Delete(i);
			}
		}

		public void Sort(TListSortCompare Compare)
		{
      // Sorts Storage in place, using Compare through SortComparer.
      Storage.Sort(new SortComparer(Compare));
		}

		public void Assign(TList ListA, [DefaultParameterValue(TListAssignOp.laCopy)] TListAssignOp AOperator, [DefaultParameterValue(null)] TList ListB)
		{
			// ListB given?
			int I;
			TList Source;
			// With ListB, the list first becomes a copy of ListA and ListB becomes the operand, so
			// the result is ListA op ListB. Without ListB, the result is this list op ListA.
			if (ListB != null)
			{
				Source = ListB;
				Assign(ListA, TListAssignOp.laCopy, null);
			} // No? use ListA as the source
			else
				Source = ListA;

			switch (AOperator)
			{
				case TListAssignOp.laCopy:
				{
					Clear();
					// Capacity is set after Clear, so it cannot fall below Count.
					Capacity = Source.Capacity;
					for (I = 0; I < Source.Count; I++)
						Add(Source[I]);
					break;
				}
				case TListAssignOp.laAnd:
				{
					// Keeps only the items also found in Source. It walks backward so deletions do
					// not skip any item.
					for (I = Count - 1; I >= 0; I--)
						if (Source.IndexOf(this[I]) == -1)
							Delete(I);
					break;
				}
				case TListAssignOp.laOr:
				{
					for (I = 0; I < Source.Count; I++)
						if (IndexOf(Source[I]) == -1)
							Add(Source[I]);
					break;
				}
				case TListAssignOp.laXor:
				{
					// Source items absent from this list are collected before shared items are
					// deleted, because the deletion pass would change what counts as absent. For
					// example, this [a,b] with Source [b,c] gives [a,c].
					TList NewListB = new TList();
					NewListB.Capacity = Source.Count;
					for (I = 0; I < Source.Count; I++)
						if (IndexOf(Source[I]) == -1)
							NewListB.Add(Source[I]);
					for (I = Count - 1; I >= 0; I--)
						if (Source.IndexOf(this[I]) != -1)
							Delete(I);
					I = Count + NewListB.Count;
					if (Capacity < I ) 
						Capacity = I;
					for (I = 0; I < NewListB.Count; I++)
						Add(NewListB[I]);
					break;
				}
				case TListAssignOp.laSrcUnique:
				{
					// Removes every item found in Source, leaving only the items unique to this
					// list.
					for (I = Count - 1; I >= 0; I--)
						if (Source.IndexOf(this[I]) != -1)
							Delete(I);
					break;
				}
				case TListAssignOp.laDestUnique:
				{
					// The result is the Source items not found in this list. Source is scanned
					// backward, so they end up in reverse order: this [a] with Source [a,b,c]
					// gives [c,b].
					TList TempList = new TList();
					TempList.Capacity = Source.Count;
					for (I = Source.Count - 1; I >= 0; I--)
						if (this.IndexOf(Source[I]) == -1)
							TempList.Add(Source[I]);
					Assign(TempList, TListAssignOp.laCopy, null);
					break;
				}
			}
		}
		#endregion

		#region Properties
		#region Capacity
		[Browsable(false)]
		public int Capacity
		{
			get { return GetCapacity(); }
			set { SetCapacity(value); }
		}
		#endregion

		#region Count
		[Browsable(false)]
		public int Count
		{
			get { return GetCount(); }
			set { SetCount(value); }
		}
		#endregion

		#region Items
		/// <summary>
		/// IndexerName publishes the indexer under the name Items. The setter goes through Put, so
		/// it checks the index and sends notifications.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public Object this[int Index]
		{
			get { return Get(Index); }
			set { Put(Index, value); }
		}
		#endregion
    #region List
    [Browsable(false)]
    public System.Collections.ArrayList List
    {
      get { return Storage; }
    }
    #endregion

		#endregion

		#region Free
		public void Free()
		{	
			TObjectHelper.Free(this);
		}
		#endregion

		#region ClassType
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() => TObjectHelper.ClassType(this);
		#endregion

		#region ClassName
		public static string ClassName(TListMetaclass Self) => TObjectHelper.ClassName(Self);
		#endregion

		#region ClassNameIs
		public static bool ClassNameIs(TListMetaclass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
		#endregion

		#region ClassParent
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(TListMetaclass Self) => TObjectHelper.ClassParent(Self);
		#endregion

		#region ClassInfo
		public static System.Type ClassInfo(TListMetaclass Self) => TObjectHelper.ClassInfo(Self);
		#endregion

		#region InheritsFrom
		public static bool InheritsFrom(TListMetaclass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		#endregion

		#region MethodAddress
		public static System.Reflection.MemberInfo MethodAddress(TListMetaclass Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Runs the static constructor of Borland.Vcl.Classes.Unit before TList is first used.
		/// </summary>
		static TList() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
		#endregion

    #region MethodName
    public static string MethodName(TListMetaclass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    #endregion
    #region FieldAddress
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    #endregion

    #region Dispatch
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    #endregion

		#region Type
		[CLSCompliant(false), ComVisible(false)]
		public class TListMetaclass : ClassReference
		{
			public static TListMetaclass Instance;

			public TListMetaclass() : base()
			{
				FInstanceTypeHandle = typeof(TList).TypeHandle;
			}

			static TListMetaclass()
			{
				// The shared Instance is created first; then TList's own static constructor is
				// forced to run.
				Instance = new TListMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TList).TypeHandle);
			}
			public virtual object CreateInstance()
			{
				return new TList();
			}
		}
		#endregion
	}
}
