using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	/// <summary>TStrings kept in an array; Sort orders by CompareStrings (case-insensitive).</summary>
	public class TStringList : TStrings
	{
		internal struct TStringItem
		{
			public string FString;
			public object FObject;
		}

		internal TStringItem[] FItems = new TStringItem[0];
		private int FCount;

		public override int Count { get { return FCount; } }

		public override string get_Strings(int Index)
		{
			CheckIndex(Index, FCount);
			return FItems[Index].FString;
		}

		public override void Put(int Index, string S)
		{
			CheckIndex(Index, FCount);
			FItems[Index].FString = S;
		}

		public override int Add(string S)
		{
			if (FCount == FItems.Length) System.Array.Resize(ref FItems, FCount == 0 ? 16 : FCount * 2);
			FItems[FCount].FString = S;
			FItems[FCount].FObject = null;
			return FCount++;
		}

		public override void Delete(int Index)
		{
			CheckIndex(Index, FCount);
			FCount--;
			System.Array.Copy(FItems, Index + 1, FItems, Index, FCount - Index);
			FItems[FCount] = default(TStringItem);
		}

		public override void Clear()
		{
			FItems = new TStringItem[0];
			FCount = 0;
		}

		public virtual void Sort() { CustomSort(new TStringListSortCompare(Unit.CompareStringListItems)); }

		public void CustomSort(TStringListSortCompare Compare)
		{
			// Insertion sort through the index-based compare, which reads the items in place.
			for (int i = 1; i < FCount; i++)
				for (int j = i; j > 0 && Compare(this, j - 1, j) > 0; j--)
				{
					TStringItem t = FItems[j];
					FItems[j] = FItems[j - 1];
					FItems[j - 1] = t;
				}
		}

		private static void CheckIndex(int Index, int Count)
		{
			if (Index < 0 || Index >= Count)
				TList.Error(TList.TListMetaclass.Instance, Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SListIndexError"), Index);
		}
	}
}
