// Stand-in for the missing Dot.StreamObject framework: entities mapped by attribute onto SQLite
// tables through Mono.Data.Sqlite, with every value bound as a parameter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using Ixlelin.Framework;

namespace Dot.StreamObject
{
	/// <summary>
	/// A row of a table; Verified is true once it was read from or written to the database.
	/// </summary>
	public class EntityObject
	{
		public bool Verified { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public String TableName { get; set; } = "";
		public String ColumnName { get; set; } = "";
		public String Name { get; set; } = "";
	}

	public class LogisticException : Exception
	{
		public LogisticException(String cName, String cLogistic, String cRefx) : base(cName + " " + cLogistic + " " + cRefx)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}

		public String Name { get; private set; }
		public String Logistic { get; private set; }
		public String Refx { get; private set; }
	}

	public class Util
	{
		public static bool IsNullOrEmpty(String cValue)
		{
			return String.IsNullOrEmpty(cValue);
		}

		public static bool IsNullOrEmpty(DateTime dValue)
		{
			return dValue == DateTime.MinValue;
		}

		public static bool IsNullOrEmpty(decimal nValue)
		{
			return nValue == 0;
		}
	}

	/// <summary>
	/// The terms of one condition are ANDed; its children are ORed together as one more term.
	/// </summary>
	public class Condition
	{
		private List<Object[]> _Terms = new List<Object[]>();
		private List<Condition> _Children = new List<Condition>();

		public void Equals(String cColumn, Object objValue)
		{
			AddTerm(cColumn, "{0} = {1}", objValue);
		}

		public void GreaterThan(String cColumn, Object objValue)
		{
			AddTerm(cColumn, "{0} > {1}", objValue);
		}

		public void LessThan(String cColumn, Object objValue)
		{
			AddTerm(cColumn, "{0} < {1}", objValue);
		}

		/// <summary>
		/// The column contains the text.
		/// </summary>
		public void Expression(String cColumn, String cText)
		{
			AddTerm(cColumn, StreamContext.LIKE, StreamContext.Pattern(cText));
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_Children.Add(objCondition);
			return objCondition;
		}

		private void AddTerm(String cColumn, String cFormat, Object objValue)
		{
			if (!String.IsNullOrEmpty(cColumn))
			{
				_Terms.Add(new Object[] { cColumn, cFormat, objValue });
			}
		}

		internal String Build(Dictionary<String, Object> objParams)
		{
			List<String> objParts = new List<String>();
			foreach (Object[] objTerm in _Terms)
			{
				String cParam = "@c" + objParams.Count;
				objParams[cParam] = objTerm[2];
				objParts.Add(String.Format((String)objTerm[1], StreamContext.Quote((String)objTerm[0]), cParam));
			}
			List<String> objChildren = new List<String>();
			foreach (Condition objChild in _Children)
			{
				String cChild = objChild.Build(objParams);
				if (cChild != "")
				{
					objChildren.Add(cChild);
				}
			}
			if (objChildren.Count > 0)
			{
				objParts.Add("(" + String.Join(" OR ", objChildren) + ")");
			}
			return objParts.Count == 0 ? "" : "(" + String.Join(" AND ", objParts) + ")";
		}
	}

	public class CriteriaRetrieve
	{
		private List<Condition> _Conditions = new List<Condition>();
		private List<String> _Orders = new List<String>();

		public CriteriaRetrieve(Type objType)
		{
			EntityType = objType;
		}

		/// <summary>
		/// How many rows at the most; 0 reads all.
		/// </summary>
		public int Top { get; set; }
		internal Type EntityType { get; private set; }

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_Conditions.Add(objCondition);
			return objCondition;
		}

		public void OrderBy(String cColumn, bool bAscending)
		{
			_Orders.Add(StreamContext.Quote(cColumn) + (bAscending ? " ASC" : " DESC"));
		}

		internal String Build(String cTable, Dictionary<String, Object> objParams)
		{
			List<String> objWhere = new List<String>();
			foreach (Condition objCondition in _Conditions)
			{
				String cWhere = objCondition.Build(objParams);
				if (cWhere != "")
				{
					objWhere.Add(cWhere);
				}
			}
			return "SELECT * FROM " + StreamContext.Quote(cTable)
				+ (objWhere.Count > 0 ? " WHERE " + String.Join(" AND ", objWhere) : "")
				+ (_Orders.Count > 0 ? " ORDER BY " + String.Join(", ", _Orders) : "")
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}

	/// <summary>
	/// The database: a writeable context keeps one connection and transaction open until Close;
	/// any other opens and closes a connection for each call.
	/// </summary>
	public class StreamContext
	{
		internal const String LIKE = "{0} LIKE {1} ESCAPE '\\'";
		private String _DbName;
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;
		private Dictionary<String, List<String>> _Keys = new Dictionary<String, List<String>>();

		public StreamContext(String cDbName)
		{
			_DbName = cDbName;
		}

		public bool Writeable { get; set; }
		/// <summary>
		/// Values that ZZQLite hands on for the next QueryRows.
		/// </summary>
		internal Dictionary<String, Object> Parameters { get; set; } = new Dictionary<String, Object>();

		#region Transaction
		public void Commit()
		{
			if (_Transaction != null)
			{
				_Transaction.Commit();
				_Transaction = _Connection.BeginTransaction();
			}
		}

		public void RollBack()
		{
			if (_Transaction != null)
			{
				_Transaction.Rollback();
				_Transaction = _Connection.BeginTransaction();
			}
		}

		public void Close()
		{
			if (_Connection != null)
			{
				_Transaction.Rollback();
				_Connection.Dispose();
				_Connection = null;
				_Transaction = null;
			}
		}
		#endregion

		#region Entities
		public EntityObject RetrieveEntity(EntityObject objEntity)
		{
			String cTable;
			List<PropertyInfo> objColumns = Columns(objEntity.GetType(), out cTable);
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(objEntity.GetType());
			Condition objCondition = objCriteria.NewCondition();
			foreach (PropertyInfo objProperty in objColumns)
			{
				if (KeyColumns(cTable).Contains(ColumnOf(objProperty)))
				{
					objCondition.Equals(ColumnOf(objProperty), objProperty.GetValue(objEntity, null));
				}
			}
			List<EntityObject> objFound = RetrieveEntitys(objCriteria);
			if (objFound.Count > 0)
			{
				foreach (PropertyInfo objProperty in objColumns)
				{
					objProperty.SetValue(objEntity, objProperty.GetValue(objFound[0], null), null);
				}
				objEntity.Verified = true;
			}
			return objEntity;
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> objFound = RetrieveEntitys(objCriteria);
			return objFound.Count > 0 ? objFound[0] : null;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			return RetrieveEntitys(objCriteria).ConvertAll(delegate(EntityObject objEntity) { return (T)objEntity; });
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
		{
			String cTable;
			List<PropertyInfo> objColumns = Columns(objCriteria.EntityType, out cTable);
			Dictionary<String, Object> objParams = new Dictionary<String, Object>();
			List<String> objNames = new List<String>();
			List<Object[]> objRows = Query(objCriteria.Build(cTable, objParams), objParams, objNames);
			List<EntityObject> objEntitys = new List<EntityObject>();
			foreach (Object[] objRow in objRows)
			{
				EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
				foreach (PropertyInfo objProperty in objColumns)
				{
					int nIndex = objNames.FindIndex(delegate(String cName) { return String.Equals(cName, ColumnOf(objProperty), StringComparison.OrdinalIgnoreCase); });
					if (nIndex >= 0)
					{
						objProperty.SetValue(objEntity, FromDb(objRow[nIndex], objProperty.PropertyType), null);
					}
				}
				objEntity.Verified = true;
				objEntitys.Add(objEntity);
			}
			return objEntitys;
		}

		/// <summary>
		/// Updates the row with the entity's key when the entity is Verified, else inserts it.
		/// </summary>
		public void SaveChanges(EntityObject objEntity)
		{
			String cTable;
			List<PropertyInfo> objColumns = Columns(objEntity.GetType(), out cTable);
			Dictionary<String, Object> objParams = new Dictionary<String, Object>();
			List<String> objNames = new List<String>();
			List<String> objSets = new List<String>();
			List<String> objWhere = new List<String>();
			foreach (PropertyInfo objProperty in objColumns)
			{
				String cParam = "@v" + objParams.Count;
				objParams[cParam] = objProperty.GetValue(objEntity, null);
				objNames.Add(Quote(ColumnOf(objProperty)));
				(KeyColumns(cTable).Contains(ColumnOf(objProperty)) ? objWhere : objSets).Add(Quote(ColumnOf(objProperty)) + " = " + cParam);
			}
			Execute(objEntity.Verified
				? "UPDATE " + Quote(cTable) + " SET " + String.Join(", ", objSets) + " WHERE " + String.Join(" AND ", objWhere)
				: "INSERT INTO " + Quote(cTable) + " (" + String.Join(", ", objNames) + ") VALUES (" + String.Join(", ", objParams.Keys) + ")", objParams);
			objEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			String cTable;
			Dictionary<String, Object> objParams = new Dictionary<String, Object>();
			List<String> objWhere = new List<String>();
			foreach (PropertyInfo objProperty in Columns(objEntity.GetType(), out cTable))
			{
				if (KeyColumns(cTable).Contains(ColumnOf(objProperty)))
				{
					String cParam = "@v" + objParams.Count;
					objParams[cParam] = objProperty.GetValue(objEntity, null);
					objWhere.Add(Quote(ColumnOf(objProperty)) + " = " + cParam);
				}
			}
			Execute("DELETE FROM " + Quote(cTable) + " WHERE " + String.Join(" AND ", objWhere), objParams);
			objEntity.Verified = false;
		}

		/// <summary>
		/// The mapped properties of the entity's table: the table of its first mapped property.
		/// </summary>
		private static List<PropertyInfo> Columns(Type objType, out String cTable)
		{
			cTable = null;
			List<PropertyInfo> objColumns = new List<PropertyInfo>();
			foreach (PropertyInfo objProperty in objType.GetProperties())
			{
				AttributeMapping objMapping = (AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping));
				if (objMapping != null && (cTable == null || cTable == objMapping.TableName))
				{
					cTable = objMapping.TableName;
					objColumns.Add(objProperty);
				}
			}
			return objColumns;
		}

		private static String ColumnOf(PropertyInfo objProperty)
		{
			return ((AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping))).ColumnName;
		}
		#endregion

		#region SQL
		/// <summary>
		/// The primary key columns of a table, as the table itself declares them.
		/// </summary>
		internal List<String> KeyColumns(String cTable)
		{
			List<String> objKeys;
			if (!_Keys.TryGetValue(cTable, out objKeys))
			{
				objKeys = new List<String>();
				foreach (VContexts objColumn in Select("PRAGMA table_info(" + Quote(cTable) + ")"))
				{
					if (objColumn.getInteger("pk") > 0)
					{
						objKeys.Add(objColumn.getValue("name"));
					}
				}
				_Keys[cTable] = objKeys;
			}
			return objKeys;
		}

		/// <summary>
		/// Rows of a query whose values are @p0, @p1 ... in order, each as a VContexts.
		/// </summary>
		internal List<VContexts> Select(String cSql, params Object[] objArgs)
		{
			List<String> objNames = new List<String>();
			List<VContexts> objResult = new List<VContexts>();
			foreach (Object[] objRow in Query(cSql, Numbered(objArgs), objNames))
			{
				VContexts objContexts = new VContexts();
				for (int i = 0; i < objNames.Count; i++)
				{
					objContexts[objNames[i]] = (String)FromDb(objRow[i], typeof(String));
				}
				objResult.Add(objContexts);
			}
			return objResult;
		}

		internal int Execute(String cSql, params Object[] objArgs)
		{
			return Execute(cSql, Numbered(objArgs));
		}

		internal int Execute(String cSql, Dictionary<String, Object> objParams)
		{
			return Run(cSql, objParams, delegate(SqliteCommand objCommand) { return objCommand.ExecuteNonQuery(); });
		}

		internal List<Object[]> Query(String cSql, Dictionary<String, Object> objParams, List<String> objNames)
		{
			return Run(cSql, objParams, delegate(SqliteCommand objCommand)
			{
				List<Object[]> objRows = new List<Object[]>();
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					for (int i = 0; objNames != null && i < objReader.FieldCount; i++)
					{
						objNames.Add(objReader.GetName(i));
					}
					while (objReader.Read())
					{
						Object[] objRow = new Object[objReader.FieldCount];
						objReader.GetValues(objRow);
						objRows.Add(objRow);
					}
				}
				return objRows;
			});
		}

		private T Run<T>(String cSql, Dictionary<String, Object> objParams, Func<SqliteCommand, T> objWork)
		{
			SqliteConnection objConnection = _Connection;
			if (objConnection == null)
			{
				String cPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _DbName);
				objConnection = new SqliteConnection("Data Source=" + cPath + ";Version=3;Default Timeout=30");
				objConnection.Open();
				if (Writeable)
				{
					_Connection = objConnection;
					_Transaction = objConnection.BeginTransaction();
				}
			}
			try
			{
				using (SqliteCommand objCommand = objConnection.CreateCommand())
				{
					objCommand.CommandText = cSql;
					objCommand.Transaction = _Transaction;
					foreach (KeyValuePair<String, Object> objParam in objParams)
					{
						objCommand.Parameters.AddWithValue(objParam.Key, ToDb(objParam.Value));
					}
					return objWork(objCommand);
				}
			}
			finally
			{
				if (objConnection != _Connection)
				{
					objConnection.Dispose();
				}
			}
		}

		private static Dictionary<String, Object> Numbered(Object[] objArgs)
		{
			Dictionary<String, Object> objParams = new Dictionary<String, Object>();
			for (int i = 0; i < objArgs.Length; i++)
			{
				objParams["@p" + i] = objArgs[i];
			}
			return objParams;
		}

		/// <summary>
		/// A column name, COL or TABLE.COL, quoted as an identifier.
		/// </summary>
		internal static String Quote(String cName)
		{
			return "\"" + cName.Trim().Replace("\"", "\"\"").Replace(".", "\".\"") + "\"";
		}

		/// <summary>
		/// The LIKE pattern that matches any text containing cText.
		/// </summary>
		internal static String Pattern(String cText)
		{
			return "%" + cText.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";
		}

		private static Object ToDb(Object objValue)
		{
			if (objValue is DateTime)
			{
				DateTime dValue = (DateTime)objValue;
				return dValue == DateTime.MinValue ? (Object)DBNull.Value : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			if (objValue is decimal)
			{
				return (double)(decimal)objValue;
			}
			return objValue ?? DBNull.Value;
		}

		private static Object FromDb(Object objValue, Type objType)
		{
			if (objValue == null || objValue is DBNull)
			{
				return objType == typeof(String) ? "" : Activator.CreateInstance(objType);
			}
			if (objType == typeof(DateTime) && !(objValue is DateTime))
			{
				return DateTime.Parse(Convert.ToString(objValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			}
			return Convert.ChangeType(objValue, objType, CultureInfo.InvariantCulture);
		}
		#endregion
	}

	/// <summary>
	/// The rows of a statement, read at Open, with the values that ZZQLite handed to the context.
	/// </summary>
	public class QueryRows
	{
		private StreamContext _Trans;
		private List<Object[]> _Rows = new List<Object[]>();
		private int _Position = 0;

		public QueryRows(StreamContext objTrans)
		{
			_Trans = objTrans;
		}

		public String CommandText { get; set; } = "";
		/// <summary>
		/// How many rows at the most; 0 reads all.
		/// </summary>
		public int Top { get; set; }

		public bool EOF
		{
			get { return _Position >= _Rows.Count; }
		}

		public Object this[int nIndex]
		{
			get { return _Rows[_Position][nIndex]; }
		}

		public void Open()
		{
			_Rows = _Trans.Query(CommandText, _Trans.Parameters, null);
			if (Top > 0 && _Rows.Count > Top)
			{
				_Rows.RemoveRange(Top, _Rows.Count - Top);
			}
			_Position = 0;
		}

		public void MoveNext()
		{
			_Position += 1;
		}

		public void Close()
		{
			_Rows.Clear();
		}
	}

	/// <summary>
	/// A working form: declared columns, then rows of values, each with its PK_DATA.
	/// </summary>
	public class Wxf
	{
		private Dictionary<String, Object> _Row = new Dictionary<String, Object>();

		public List<AttributeMapping> Columns { get; private set; } = new List<AttributeMapping>();
		public List<Dictionary<String, Object>> Rows { get; private set; } = new List<Dictionary<String, Object>>();

		public Object this[String cName]
		{
			get { Object objValue; return _Row.TryGetValue(cName, out objValue) ? objValue : null; }
			set { _Row[cName] = value; }
		}

		public String PK_DATA
		{
			get { return Convert.ToString(this["PK_DATA"]); }
			set { this["PK_DATA"] = value; }
		}

		public void XDeclareStart()
		{
			Columns = new List<AttributeMapping>();
			Rows = new List<Dictionary<String, Object>>();
		}

		public void XDeclare(AttributeMapping objMapping)
		{
			Columns.Add(objMapping);
		}

		public void XDeclareFinal()
		{
		}

		public void AddNew()
		{
			_Row = new Dictionary<String, Object>();
		}

		public void Update()
		{
			Rows.Add(_Row);
		}
	}
}
