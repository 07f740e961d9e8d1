// Stand-in for DataSetSurrogate.DataSetSurrogate: a serializable copy of a DataSet (tables; columns
// with type, AllowDBNull and ReadOnly; current row values) that turns back into a DataSet.
using System;
using System.Data;

namespace DataSetSurrogate
{
	[Serializable]
	public class DataSetSurrogate
	{
		string dataSetName;
		string[] tableNames;
		string[][] columnNames;
		Type[][] columnTypes;
		bool[][] allowDBNull, readOnly;
		object[][][] rows;

		public DataSetSurrogate(DataSet ds)
		{
			dataSetName = ds.DataSetName;
			int n = ds.Tables.Count;
			tableNames = new string[n];
			columnNames = new string[n][];
			columnTypes = new Type[n][];
			allowDBNull = new bool[n][];
			readOnly = new bool[n][];
			rows = new object[n][][];
			for (int t = 0; t < n; t++)
			{
				DataTable table = ds.Tables[t];
				int c = table.Columns.Count;
				tableNames[t] = table.TableName;
				columnNames[t] = new string[c];
				columnTypes[t] = new Type[c];
				allowDBNull[t] = new bool[c];
				readOnly[t] = new bool[c];
				for (int i = 0; i < c; i++)
				{
					DataColumn col = table.Columns[i];
					columnNames[t][i] = col.ColumnName;
					columnTypes[t][i] = col.DataType;
					allowDBNull[t][i] = col.AllowDBNull;
					readOnly[t][i] = col.ReadOnly;
				}
				DataRow[] current = table.Select("", "", DataViewRowState.CurrentRows);
				rows[t] = new object[current.Length][];
				for (int r = 0; r < current.Length; r++)
					rows[t][r] = current[r].ItemArray;
			}
		}

		public DataSet ConvertToDataSet()
		{
			DataSet ds = new DataSet(dataSetName);
			for (int t = 0; t < tableNames.Length; t++)
			{
				DataTable table = ds.Tables.Add(tableNames[t]);
				for (int i = 0; i < columnNames[t].Length; i++)
					table.Columns.Add(columnNames[t][i], columnTypes[t][i]).AllowDBNull = allowDBNull[t][i];
				foreach (object[] values in rows[t])
					table.Rows.Add(values);
				for (int i = 0; i < columnNames[t].Length; i++)
					table.Columns[i].ReadOnly = readOnly[t][i];
			}
			ds.AcceptChanges();
			return ds;
		}
	}
}
