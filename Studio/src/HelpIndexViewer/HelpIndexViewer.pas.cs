/*
 * Loads a help index from an XML file into a DataSet and answers searches against its first table,
 * whose rows carry Title, URL and Keywords columns. Search refills one shared result table (Title,
 * URL, Match) and returns its default view. A query containing a space is scored by title
 * similarity; any other query must equal one of a row's comma-separated keywords. GetEntries lists
 * every title, and Dispose releases the three data objects once.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Windows;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Messages;
using Borland.Vcl.WinUtils;
using Borland.Vcl.Classes;
using System.Resources;
using System.Data;
using StringCompare;

namespace HelpIndexViewer
{
	public class THelpIndexViewer : IDisposable
	{
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)] public class ViewerClass : ClassReference
		{
			public static ViewerClass Instance;
			public ViewerClass() : base()
			{
				FInstanceTypeHandle = typeof(THelpIndexViewer).TypeHandle;
			}
			static ViewerClass()
			{
				Instance = new ViewerClass();
				RuntimeHelpers.RunClassConstructor(typeof(THelpIndexViewer).TypeHandle);
			}
			public virtual Object Instantiate([InAttribute] String FileName)
			{
				return new THelpIndexViewer(FileName);
			}
		}
		/// <summary>
		/// Set by Destroy so that later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;
		internal DataSet indexData;
		internal DataTable indexTable;
		/// <summary>
		/// Reused by every Search. Its rows are cleared at the start of each call, so a view
		/// returned earlier changes with the next search.
		/// </summary>
		internal DataTable resultTable;
		protected virtual void Destroy()
		{
			if (!Disposed_)
			{
				object TempObject = indexTable as object;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref TempObject);
				indexTable = TempObject as DataTable;
				TempObject = indexData as object;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref TempObject);
				indexData = TempObject as DataSet;
				TempObject = this.resultTable as object;
				Borland.Vcl.SysUtils.Unit.FreeAndNil(ref TempObject);
				this.resultTable = TempObject as DataTable;
				Disposed_ = true;
			}
		}

		void System.IDisposable.Dispose()
		{
			Destroy();
		}

		/// <summary>
		/// The first table read becomes the index, so the file must yield at least one table.
		/// </summary>
		public THelpIndexViewer([InAttribute] string FileName)
		{
			this.indexData = new DataSet();
			this.indexData.ReadXml(FileName);
			this.indexTable = this.indexData.Tables[0];
			// Match is an int column filled only by multiple-term searches; single-term results
			// leave it null.
			this.resultTable = new DataTable("Help Results Table");
			DataColumn DC = new DataColumn();
			DC.AllowDBNull = true;
			DC.ColumnName = "Title";
			DC.DataType = typeof(string);
			this.resultTable.Columns.Add(DC);
			DC = new DataColumn();
			DC.AllowDBNull = true;
			DC.ColumnName = "URL";
			DC.DataType = typeof(string);
			this.resultTable.Columns.Add(DC);
			DC = new DataColumn();
			DC.AllowDBNull = true;
			DC.ColumnName = "Match";
			DC.DataType = typeof(int);
			this.resultTable.Columns.Add(DC);
		}

		/// <summary>
		/// Titles come back in table order, and a DBNull title becomes null through the as cast.
		/// </summary>
		public String[] GetEntries()
		{
			int Count = this.indexTable.Rows.Count;
			String[] Result = new String[Count];
			for (int FS = 0; FS < Count; FS++)
			{
				Result[FS] = this.indexTable.Rows[FS]["Title"] as String;
			}
			return Result;
		}
		public DataView Search(String KeyWord)
		{
			int row;
			int rowLimit;
			DataRow resultRow;
			bool MultipleTermSearch;
			String Title;
			this.resultTable.Rows.Clear();
			// The query is trimmed and upper-cased once here, and titles are upper-cased per row,
			// so matching ignores case.
			KeyWord = Borland.Vcl.SysUtils.Unit.Trim(KeyWord).ToUpper();
			// A space left after trimming means two or more terms, which switches the search to
			// similarity scoring.
			MultipleTermSearch = Borland.Delphi.System.Unit.Pos(" ", KeyWord) > 0;
			row = 0;
			rowLimit = this.indexTable.Rows.Count - 1;
			// The guard skips the do-while when the index is empty. Otherwise rowLimit becomes
			// Count, so rows 0 to Count - 1 are visited.
			if (rowLimit >= row)
			{
				rowLimit = rowLimit + 1;
				do
				{
					int MatchValue;
					Title = this.indexTable.Rows[row]["Title"] as String;
					if (MultipleTermSearch == true)
					{
						String URL;
						// Only non-empty titles starting with the query's first letter are scored.
						// A score of 30 or more adds the row together with its score.
						if (!String.IsNullOrEmpty(Title) && Char.ToUpper(Title[0]) == KeyWord[0])
						{
							MatchValue = StringCompare.Unit.StrSimilar(KeyWord, Title.ToUpper(), false);
							if (MatchValue >= 30)
							{
								URL = this.indexTable.Rows[row]["URL"] as String;
								resultRow = this.resultTable.NewRow();
								resultRow["Title"] = Title as object;
								resultRow["URL"] = URL as object;
								resultRow["Match"] = MatchValue;
								this.resultTable.Rows.Add(resultRow);
							}
						}
					}
					else
						if (Compare(this.indexTable.Rows[row]["Keywords"] as String, KeyWord))
						{
							String URL;
							URL = this.indexTable.Rows[row]["URL"] as String;
							resultRow = this.resultTable.NewRow();
							resultRow["Title"] = Title as object;
							resultRow["URL"] = URL as object;
							this.resultTable.Rows.Add(resultRow);
						}
					row = row + 1;
				}
				while (row != rowLimit);
			}
			// Results are sorted by score, highest first, only for multiple-term searches. A
			// single-term search leaves the view's sort as it was.
			if (MultipleTermSearch == true)
				this.resultTable.DefaultView.Sort = "Match DESC";
			return this.resultTable.DefaultView;
		}

		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static string ClassName(ViewerClass Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(ViewerClass Self, [InAttribute] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(ViewerClass Self) { return TObjectHelper.ClassParent(Self); }
		public static System.Type ClassInfo(ViewerClass Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(ViewerClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(ViewerClass Self, [InAttribute] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(ViewerClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([InAttribute] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
		static THelpIndexViewer()
		{
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// Returns true when any comma-separated entry of keywords, trimmed and upper-cased, equals
		/// KeyWord exactly. The loop stops at the first hit, and an empty list gives false.
		/// </summary>
		private static bool Compare(String keywords, String KeyWord)
		{
			int wordLimit;
			int index;
			TStringList Words = new TStringList();
			Words.CommaText = Borland.Vcl.SysUtils.Unit.Trim(keywords);
			KeyWord = KeyWord.ToUpper();
			bool Result = false;
			wordLimit = Words.Count - 1;
			index = 0;
			if (wordLimit >= index)
			{
				wordLimit = wordLimit + 1;
				do
				{
					String Word = Borland.Vcl.SysUtils.Unit.Trim(Words.get_Strings(index)).ToUpper();
					if (Borland.Delphi.System.Unit.CompareStrings(Word, KeyWord) == 0)
					{
						Result = true;
						break;
					}
					index = index + 1;
				}
				while (index != wordLimit);
			}
			return Result;
		}
	}
}
