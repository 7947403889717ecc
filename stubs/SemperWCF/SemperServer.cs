// Stand-in for the Semper WCF server and the SQL Server behind it: the type of SdlDB.DBServer.
// One in-process class that does the server's work on a SQLite database through Mono's own
// Mono.Data.Sqlite. The database is made from Schema.sql (beside the exe) when its file is missing.
// The forms' raw SQL is T-SQL: TSql.toSQLite turns it into SQLite before it runs. The data types
// are loaded and saved by one generic mapper: a property is the column of the same name, or of the
// name its [Column] attribute gives where the forms name the column otherwise; [NotMapped] ones
// are no column. A list of texts is a text column, a line an item.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using SdlBase.SemperWCF.Enums;
using SdlBase.SemperWCF.Structs;

namespace SdlBase.SemperWCF
{
	public partial class SemperServer
	{
		// Records that users add are numbered from here; those below it are the system's own.
		private const int FirstUserRecordID = 1000;

		private readonly SqliteConnection mConnection;

		public string DatabasePath { get; }

		static SemperServer()
		{
			TSql.registerFunctions();
		}

		public SemperServer(string pDatabase)
		{
			DatabasePath = pDatabase;
			bool isNew = !File.Exists(pDatabase);
			mConnection = new SqliteConnection("Data Source=" + pDatabase);
			mConnection.Open();
			if (isNew)
				SetDataSet1(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")));
		}

		#region Raw SQL

		public DataSet GetDataSet1(string pSQL)
		{
			return GetDataSet2(pSQL, null);
		}

		public DataSet GetDataSet2(string pSQL, List<DBParam> pParams)
		{
			DataSet ds = new DataSet();
			using (SqliteCommand cmd = command(pSQL, pParams))
			using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
				da.Fill(ds);
			return ds;
		}

		// Runs the statements; the number of rows they changed.
		public int SetDataSet1(string pSQL)
		{
			return SetDataSet2(pSQL, null);
		}

		public int SetDataSet2(string pSQL, List<DBParam> pParams)
		{
			using (SqliteCommand cmd = command(pSQL, pParams))
				return cmd.ExecuteNonQuery();
		}

		public int CountRows(string pTable, string pWhere)
		{
			return Convert.ToInt32(GetDataSet1("SELECT COUNT(*) FROM " + pTable + " " + pWhere).Tables[0].Rows[0][0]);
		}

		private SqliteCommand command(string pSQL, List<DBParam> pParams)
		{
			SqliteCommand cmd = new SqliteCommand(TSql.toSQLite(pSQL), mConnection);
			if (pParams != null)
				foreach (DBParam p in pParams)
					cmd.Parameters.AddWithValue(p.Name, dbValue(p.Value));
			return cmd;
		}

		#endregion

		public bool AddActivity(string pDescription, ActivityCategory pCategory, int pRefID = -1, int pUserID = -1)
		{
			return 1 == SetDataSet2("INSERT INTO SdActivities (Description, Category, RefID, UserID, ActionDate) VALUES (@Description, @Category, @RefID, @UserID, GETDATE())",
				new List<DBParam>
				{
					new DBParam { Name = "@Description", Value = pDescription },
					new DBParam { Name = "@Category", Value = pCategory },
					new DBParam { Name = "@RefID", Value = pRefID },
					new DBParam { Name = "@UserID", Value = pUserID },
				});
		}

		// The declared length of a text column ("VARCHAR(50)" is 50); 0 where it has none.
		public int UIColumnLength(string pTable, string pColumn)
		{
			foreach (DataRow row in tableInfo(pTable))
				if (string.Equals((string)row["name"], pColumn, StringComparison.OrdinalIgnoreCase))
				{
					Match m = Regex.Match((string)row["type"], @"\((\d+)");
					return m.Success ? int.Parse(m.Groups[1].Value) : 0;
				}
			return 0;
		}

		// The columns of the table; "db.Table" is a table of the attached database db.
		private DataRowCollection tableInfo(string pTable)
		{
			int dot = pTable.LastIndexOf('.');
			return GetDataSet1(dot < 0 ? "PRAGMA table_info(" + pTable + ")" : "PRAGMA " + pTable.Substring(0, dot) + ".table_info(" + pTable.Substring(dot + 1) + ")").Tables[0].Rows;
		}

		#region The generic mapper

		// The column of a property: its [Column] name, its own name, or without the "m" of a struct member ("mTaxID" is "TaxID").
		private static string column(PropertyInfo pProperty)
		{
			ColumnAttribute attribute = pProperty.GetCustomAttribute<ColumnAttribute>();
			if (attribute != null)
				return attribute.Name;
			string name = pProperty.Name;
			return name.Length > 1 && name[0] == 'm' && char.IsUpper(name[1]) ? name.Substring(1) : name;
		}

		// The properties of the type that are columns: all but those marked [NotMapped].
		private static IEnumerable<PropertyInfo> mapped(Type pType)
		{
			return pType.GetProperties().Where(p => p.GetCustomAttribute<NotMappedAttribute>() == null);
		}

		private List<T> select<T>(string pTable, string pWhere, List<DBParam> pParams = null) where T : new()
		{
			List<T> list = new List<T>();
			foreach (DataRow row in GetDataSet2("SELECT * FROM " + pTable + " " + pWhere, pParams).Tables[0].Rows)
			{
				object item = new T();
				foreach (PropertyInfo p in mapped(typeof(T)))
					if (row.Table.Columns.Contains(column(p)) && row[column(p)] != DBNull.Value)
						p.SetValue(item, fromDB(row[column(p)], p.PropertyType));
				list.Add((T)item);
			}
			return list;
		}

		// Inserts the item when its key is not set yet (giving it the next number), else updates its row.
		private bool store<T>(string pTable, string pKey, ref T pItem)
		{
			object item = pItem;
			List<string> columns = tableInfo(pTable).Cast<DataRow>().Select(r => (string)r["name"]).ToList();
			List<PropertyInfo> properties = mapped(typeof(T)).Where(p => columns.Contains(column(p), StringComparer.OrdinalIgnoreCase)).ToList();
			PropertyInfo key = properties.First(p => string.Equals(column(p), pKey, StringComparison.OrdinalIgnoreCase));
			int id = Convert.ToInt32(key.GetValue(item));
			if (id <= 0)
			{
				id = Math.Max(FirstUserRecordID, Convert.ToInt32(GetDataSet1("SELECT IFNULL(MAX(" + pKey + "), 0) + 1 FROM " + pTable).Tables[0].Rows[0][0]));
				key.SetValue(item, id);
				insert(pTable, item);
			}
			else
				SetDataSet2("UPDATE " + pTable + " SET " + string.Join(", ", properties.Select(p => column(p) + " = @" + column(p))) + " WHERE " + pKey + " = " + id,
					properties.Select(p => new DBParam { Name = "@" + column(p), Value = p.GetValue(item) }).ToList());
			pItem = (T)item;
			return true;
		}

		// Adds the item as a row of the table: its properties that are columns of it.
		private void insert(string pTable, object pItem)
		{
			List<string> columns = tableInfo(pTable).Cast<DataRow>().Select(r => (string)r["name"]).ToList();
			List<PropertyInfo> properties = mapped(pItem.GetType()).Where(p => columns.Contains(column(p), StringComparer.OrdinalIgnoreCase)).ToList();
			SetDataSet2("INSERT INTO " + pTable + " (" + string.Join(", ", properties.Select(column)) + ") VALUES (" + string.Join(", ", properties.Select(p => "@" + column(p))) + ")",
				properties.Select(p => new DBParam { Name = "@" + column(p), Value = p.GetValue(pItem) }).ToList());
		}

		private static object fromDB(object pValue, Type pType)
		{
			Type type = Nullable.GetUnderlyingType(pType) ?? pType;
			if (type.IsEnum)
				return Enum.ToObject(type, Convert.ToInt32(pValue));
			if (type == typeof(Guid))
				return pValue is Guid ? pValue : new Guid(Convert.ToString(pValue));
			if (type == typeof(List<string>))
				return Convert.ToString(pValue).Length == 0 ? new List<string>() : Convert.ToString(pValue).Split('\n').ToList();
			return Convert.ChangeType(pValue, type, CultureInfo.InvariantCulture);
		}

		private static object dbValue(object pValue)
		{
			if (pValue == null)
				return DBNull.Value;
			if (pValue is Enum)
				return Convert.ToInt32(pValue);
			if (pValue is decimal)
				return Convert.ToDouble(pValue);
			if (pValue is Guid)
				return pValue.ToString();
			if (pValue is List<string>)
				return string.Join("\n", (List<string>)pValue);
			return pValue;
		}

		#endregion
	}
}
