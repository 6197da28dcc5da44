// Stand-in for the missing Ixlelin.Framework: sign-in, rights, settings, captions, numbering,
// statements and buttons, each kept in a table of stubs/framework.sql.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
	public class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(String cFile, String cText)
		{
			if (IXLELIN_DEBUG_LOG)
			{
				Console.Error.WriteLine(cFile + ": " + cText);
			}
		}

		public static void Error(String cFile, Object objError)
		{
			Console.Error.WriteLine(cFile + ": " + objError);
		}
	}

	/// <summary>
	/// A string map whose missing keys read "".
	/// </summary>
	public class VContexts
	{
		private Dictionary<String, String> _Values = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);

		public String this[String cKey]
		{
			get { return getValue(cKey); }
			set { _Values[cKey] = value ?? ""; }
		}

		public int Count
		{
			get { return _Values.Count; }
		}

		public String getValue(String cKey)
		{
			String cValue;
			return _Values.TryGetValue(cKey, out cValue) ? cValue : "";
		}

		public int getInteger(String cKey)
		{
			int nValue;
			return int.TryParse(getValue(cKey), out nValue) ? nValue : 0;
		}

		public bool getBoolean(String cKey)
		{
			return Array.IndexOf(new String[] { "YES", "Y", "TRUE", "1" }, getValue(cKey).ToUpperInvariant()) >= 0;
		}
	}

	/// <summary>
	/// Sign-in stand-in: a live block is a row of ZZLIVEBLOCK; an unknown block has no user.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		public String DbName { get; set; } = "";

		public VContexts this[String cLiveBlock]
		{
			get
			{
				List<VContexts> objRows = new StreamContext(DbName).Select("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock);
				return objRows.Count > 0 ? objRows[0] : new VContexts();
			}
		}
	}

	public class ZZDocsPermission : BLogic
	{
		public bool AccessRight(String cUID_CODE, String cLOGON_ID, String cRIGHT_CODE)
		{
			return Trans.Select("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
		}
	}

	/// <summary>
	/// Row rights: a user with a ZZDATARIGHT row for a table sees only the rows that carry each
	/// of its non-empty security codes.
	/// </summary>
	public class ZZDataPermission : BLogic
	{
		public String TABLE_NAME { get; set; } = "";
		public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

		public void DataAccessRight()
		{
			ACCESS_AUTH = Rights();
		}

		public void AccessCondition(Condition objCondition)
		{
			VContexts objRights = Rights();
			for (int i = 1; i <= 6; i++)
			{
				if (objRights.getValue("SECURITY_CODE" + i) != "")
				{
					objCondition.Equals("ZSECURITY_CODE" + i, objRights.getValue("SECURITY_CODE" + i));
				}
			}
		}

		/// <summary>
		/// The user's ZZDATARIGHT row for TABLE_NAME, empty where there is none.
		/// </summary>
		private VContexts Rights()
		{
			List<VContexts> objRows = Trans.Select("SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT FROM ZZDATARIGHT WHERE TABLE_NAME = @p0 AND LOGON_ID = @p1", TABLE_NAME, ZZLOGON_ID);
			return objRows.Count > 0 ? objRows[0] : new VContexts();
		}

		public void UpdateCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}

		public void DeleteCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}
	}

	/// <summary>
	/// The ZZDEFAULT value of a screen's field, else the current one.
	/// </summary>
	public class ZZDefault : BLogic
	{
		private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();

		public String UID_CODE { get; set; } = "";

		public String getDefault(String cField, String cCurrent)
		{
			List<VContexts> objRows = Trans.Select("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND FIELD_NAME = @p1", UID_CODE, cField);
			return objRows.Count > 0 ? objRows[0].getValue("DEFAULT_VALUE") : cCurrent;
		}

		public int getDefault(String cField, int nCurrent)
		{
			return _Convert.ToInt(getDefault(cField, _Convert.ToString(nCurrent)));
		}

		public decimal getDefault(String cField, decimal nCurrent)
		{
			return _Convert.ToDecimal(getDefault(cField, _Convert.ToString(nCurrent)));
		}

		public DateTime getDefault(String cField, DateTime dCurrent)
		{
			return _Convert.ToDateTime(getDefault(cField, _Convert.ToDateTimeString(dCurrent)));
		}
	}

	public class ZZSetting : BLogic
	{
		/// <summary>
		/// True when the ZZSETTING value of cCode, or cDefault where there is none, is YES.
		/// </summary>
		public bool getBoolean(String cCode, String cDefault)
		{
			List<VContexts> objRows = Trans.Select("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", cCode);
			return (objRows.Count > 0 ? objRows[0].getValue("SETTING_VALUE") : cDefault).ToUpperInvariant() == "YES";
		}
	}

	public class ZZCaptions
	{
		private Dictionary<String, String> _Captions = new Dictionary<String, String>();

		public String DbName { get; set; } = "";

		public void LoadCaption()
		{
			foreach (VContexts objRow in new StreamContext(DbName).Select("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_Captions[objRow.getValue("UID_CODE") + "|" + objRow.getValue("LABEL_ID")] = objRow.getValue("CAPTION");
			}
		}

		public String Caption(String cUID_CODE, String cLabel)
		{
			String cCaption;
			return _Captions.TryGetValue(cUID_CODE + "|" + cLabel, out cCaption) ? cCaption : cLabel;
		}

		/// <summary>
		/// A caption common to every screen (UID_CODE empty).
		/// </summary>
		public String Caption(String cLabel)
		{
			return Caption("", cLabel);
		}
	}

	/// <summary>
	/// Document numbering: ODTP_CODE and the next number of ZZHDKEY, 12 characters in all.
	/// </summary>
	public class ZZHDKeyLib : BLogic
	{
		public String COMP_CODE { get; set; } = "";
		public String ODTP_CODE { get; set; } = "";
		public String ODTP_CLASS_CODE { get; set; } = "";
		public String ORD_NO { get; private set; } = "";

		public void Process()
		{
			List<VContexts> objRows = Trans.Select("SELECT LAST_NO FROM ZZHDKEY WHERE COMP_CODE = @p0 AND ODTP_CLASS_CODE = @p1 AND ODTP_CODE = @p2", COMP_CODE, ODTP_CLASS_CODE, ODTP_CODE);
			int nNext = objRows.Count > 0 ? objRows[0].getInteger("LAST_NO") + 1 : 1;
			Trans.Execute(objRows.Count > 0
				? "UPDATE ZZHDKEY SET LAST_NO = @p3 WHERE COMP_CODE = @p0 AND ODTP_CLASS_CODE = @p1 AND ODTP_CODE = @p2"
				: "INSERT INTO ZZHDKEY (COMP_CODE, ODTP_CLASS_CODE, ODTP_CODE, LAST_NO) VALUES (@p0, @p1, @p2, @p3)",
				COMP_CODE, ODTP_CLASS_CODE, ODTP_CODE, nNext);
			ORD_NO = ODTP_CODE + nNext.ToString().PadLeft(Math.Max(12 - ODTP_CODE.Length, 0), '0');
		}
	}

	/// <summary>
	/// A stored statement of ZZUSQL, made into a ZZQLite.
	/// </summary>
	public class ZZSQLStatement : BLogic
	{
		public String UID_CODE { get; set; } = "";
		/// <summary>
		/// How many rows the statement gives at the most; 0 for all.
		/// </summary>
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; private set; }

		public void Process(String cUSQL_CODE)
		{
			List<VContexts> objRows = Trans.Select("SELECT SQL_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE);
			oZZQLite = new ZZQLite(Trans, objRows.Count > 0 ? objRows[0].getValue("SQL_TEXT") : "", Restrict);
		}
	}

	/// <summary>
	/// A SELECT of TABLE.COL columns, to which where clauses are added; Make hands their values
	/// to the context for QueryRows.
	/// </summary>
	public class ZZQLite
	{
		private StreamContext _Trans;
		private String _SQL;
		private int _Restrict;
		private List<String> _Where = new List<String>();
		private Dictionary<String, Object> _Params = new Dictionary<String, Object>();

		internal ZZQLite(StreamContext objTrans, String cSQL, int nRestrict)
		{
			_Trans = objTrans;
			_SQL = cSQL;
			_Restrict = nRestrict;
			Match objSelect = Regex.Match(cSQL, @"^\s*SELECT\s+(.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			foreach (String cItem in objSelect.Groups[1].Value.Split(','))
			{
				Match objColumn = Regex.Match(cItem.Trim(), @"^(\w+)\.(\w+)(?:\s+AS\s+(\w+))?$", RegexOptions.IgnoreCase);
				if (objColumn.Success)
				{
					AttributeMapping objMapping = new AttributeMapping();
					objMapping.TableName = objColumn.Groups[1].Value;
					objMapping.ColumnName = objColumn.Groups[2].Value;
					objMapping.Name = objColumn.Groups[3].Success ? objColumn.Groups[3].Value : objColumn.Groups[2].Value;
					AttributeMappings.Add(objMapping);
				}
			}
		}

		public List<AttributeMapping> AttributeMappings { get; private set; } = new List<AttributeMapping>();
		public String SQLStatement { get; private set; } = "";

		/// <summary>
		/// Rows whose column contains cValue; with ZZLOOKUP_ANY_COLUMN, any of the ';'-separated
		/// columns. Nothing is added when the columns or the value are empty.
		/// </summary>
		public void AddXWhereClause(String cKind, String cColumns, String cValue)
		{
			if (String.IsNullOrEmpty(cColumns) || String.IsNullOrEmpty(cValue))
			{
				return;
			}
			String cParam = "@q" + _Params.Count;
			List<String> objTerms = new List<String>();
			foreach (String cColumn in (cKind == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new String[] { cColumns }))
			{
				if (cColumn.Trim() != "")
				{
					objTerms.Add(String.Format(StreamContext.LIKE, StreamContext.Quote(cColumn), cParam));
				}
			}
			if (objTerms.Count > 0)
			{
				_Params[cParam] = StreamContext.Pattern(cValue);
				_Where.Add("(" + String.Join(" OR ", objTerms) + ")");
			}
		}

		public void Make()
		{
			String cSQL = _SQL;
			if (_Where.Count > 0)
			{
				Match objOrder = Regex.Match(cSQL, @"\sORDER\s+BY\s", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
				int nAt = objOrder.Success ? objOrder.Index : cSQL.Length;
				String cJoin = Regex.IsMatch(cSQL.Substring(0, nAt), @"\sWHERE\s", RegexOptions.IgnoreCase) ? " AND " : " WHERE ";
				cSQL = cSQL.Substring(0, nAt) + cJoin + String.Join(" AND ", _Where) + cSQL.Substring(nAt);
			}
			SQLStatement = cSQL + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
			_Trans.Parameters = new Dictionary<String, Object>(_Params);
		}
	}

	public class ZZCOLUMN : BLogic
	{
		public bool PK_COLUMN_BIT { get; private set; }

		public void getDefault(String cTABLE_NAME, String cCOLUMN_NAME)
		{
			PK_COLUMN_BIT = Trans.KeyColumns(cTABLE_NAME).Contains(cCOLUMN_NAME);
		}
	}

	/// <summary>
	/// The custom fields of a screen, by ORDINAL.
	/// </summary>
	public class ZZCDF : BLogic
	{
		public String UID_CODE { get; set; } = "";
		public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Select("SELECT CDF_CODE, CDF_NAME01, CDF_TP_CODE, CDF_LENGTH, DECIMAL_POINT, STATUS_CODE, COLUMN_NULLABLE, LABEL_ID, ORDINAL FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	/// <summary>
	/// Dependencies between a screen's fields; this screen defines none.
	/// </summary>
	public class XDepend : BLogic
	{
		public String UID_CODE { get; set; } = "";
		public List<VContexts> Depends { get; private set; } = new List<VContexts>();

		public void Process()
		{
		}
	}

	public class XOption : BLogic
	{
		public String UID_CODE { get; set; } = "";
	}

	/// <summary>
	/// A screen's tab: its panel values as the page posted them back.
	/// </summary>
	public class dbTab : BLogic
	{
		public String UID_CODE { get; set; } = "";
		public WebPanels Panels { get; private set; } = new WebPanels();

		public void Create()
		{
			Panels = new WebPanels();
			Panels.OnInit(HttpContext.Current);
		}
	}

	/// <summary>
	/// The ZZBUTTON rows of each ';'-separated BTNS_CODE (of BTN_CLASS_CODE when one is set)
	/// whose data status is empty or DATA_STATUS_CODE.
	/// </summary>
	public class ZZBTNS : BLogic
	{
		public String BTNS_CODE { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String BTN_CLASS_CODE { get; set; } = "";
		public String DATA_STATUS_CODE { get; set; } = "";
		public String VIEW_STAGEU_CODE { get; set; } = "";
		public WebBTNS BTNS { get; private set; } = new WebBTNS();

		public void Process()
		{
			BTNS = new WebBTNS();
			foreach (String cCode in BTNS_CODE.Split(';'))
			{
				BTNS.Buttons.AddRange(Trans.Select("SELECT CAPTION, EVENT_ARGS, EVENT_STATUS FROM ZZBUTTON WHERE BTNS_CODE = @p0 AND (BTN_CLASS_CODE = @p1 OR @p1 = '') AND (DATA_STATUS_CODE = '' OR DATA_STATUS_CODE = @p2) ORDER BY ORDINAL", cCode, BTN_CLASS_CODE, DATA_STATUS_CODE));
			}
		}
	}

	public class dbToolbar : ZZBTNS
	{
		public WebBTNS XWebBTNS
		{
			get { return BTNS; }
		}
	}
}
