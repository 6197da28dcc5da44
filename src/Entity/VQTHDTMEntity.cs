/*
 * Maps a row of the VQTHDTM header table, keyed by VQT_NO, to one object with a property per
 * column, each bound to the column of the same name by AttributeMapping. Several columns share
 * their names with the keys of the other entities here: COMP_CODE, BUYER_CODE, VEN_CODE, CCY_CODE,
 * PTERM_CODE, SVIA_CODE and ODTP_CODE, while XCHG_RATE matches the rate column of CCYRTBM. String
 * fields start empty, numbers at 0, and dates at DateTime.MinValue until set.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Sales quotation header (VQTHDTM)
	/// </summary>
	public class VQTHDTMEntity : EntityObject
	{
		#region Attribute Variables ----------
		/// <summary>
		/// Same column name as VQT_NO in VQTDTLM and VQTMITM, which pair it with LINE_NO to form
		/// their keys.
		/// </summary>
		private String _VQT_NO = "";		/* PRIMARY KEY */
		private int _ODTP_XREV = 0;
		private String _ODTP_STATUS = "";
		private String _ODTP_CODE = "";
		private String _COMP_CODE = "";
		private String _BUYER_CODE = "";
		private String _VEN_CODE = "";
		private String _VEN_TERM = "";
		/// <summary>
		/// Has no initializer, so it holds DateTime.MinValue (1 January 0001) until set; an unset
		/// date can be told apart only by comparing with that value.
		/// </summary>
		private DateTime _VQT_REQ_DATE;
		private String _CCY_CODE = "";
		private String _PTERM_CODE = "";
		/// <summary>
		/// Like VQT_REQ_DATE, DateTime.MinValue until set.
		/// </summary>
		private DateTime _EXPIRY_DATE;
		/// <summary>
		/// A decimal held on the header itself, next to CCY_CODE; it starts at 0 until set.
		/// </summary>
		private decimal _XCHG_RATE = 0;
		private String _SVIA_CODE = "";
		private String _VQT_ODTP_RMKS = "";
		/// <summary>
		/// ZADD_DATE with ZADD_USER and ZCHG_DATE with ZCHG_USER form two date-and-user pairs; both
		/// dates are DateTime.MinValue and both users empty until set.
		/// </summary>
		private DateTime _ZADD_DATE;
		private String _ZADD_USER = "";
		private DateTime _ZCHG_DATE;
		private String _ZCHG_USER = "";
		/// <summary>
		/// Six security code strings numbered 1 to 6, followed by the int ZSECURITY_RIGHT; all the
		/// codes start empty and the right starts at 0.
		/// </summary>
		private String _ZSECURITY_CODE1 = "";
		private String _ZSECURITY_CODE2 = "";
		private String _ZSECURITY_CODE3 = "";
		private String _ZSECURITY_CODE4 = "";
		private String _ZSECURITY_CODE5 = "";
		private String _ZSECURITY_CODE6 = "";
		private int _ZSECURITY_RIGHT = 0;
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "VQTHDTM", ColumnName="VQT_NO")]
		public String VQT_NO
		{
			get { return _VQT_NO; }
			// These accessors only read and write the backing field, with no checks, so setting
			// null stores null and replaces the empty default.
			set { _VQT_NO = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ODTP_XREV")]
		public int ODTP_XREV
		{
			get { return _ODTP_XREV; }
			set { _ODTP_XREV = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ODTP_STATUS")]
		public String ODTP_STATUS
		{
			get { return _ODTP_STATUS; }
			set { _ODTP_STATUS = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ODTP_CODE")]
		public String ODTP_CODE
		{
			get { return _ODTP_CODE; }
			set { _ODTP_CODE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="COMP_CODE")]
		public String COMP_CODE
		{
			get { return _COMP_CODE; }
			set { _COMP_CODE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="BUYER_CODE")]
		public String BUYER_CODE
		{
			get { return _BUYER_CODE; }
			set { _BUYER_CODE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="VEN_CODE")]
		public String VEN_CODE
		{
			get { return _VEN_CODE; }
			set { _VEN_CODE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="VEN_TERM")]
		public String VEN_TERM
		{
			get { return _VEN_TERM; }
			set { _VEN_TERM = value; }
		}

		/// <summary>
		/// DateTime is a value type, so this property never returns null; the unset value is
		/// DateTime.MinValue.
		/// </summary>
		[AttributeMapping(TableName = "VQTHDTM", ColumnName="VQT_REQ_DATE")]
		public DateTime VQT_REQ_DATE
		{
			get { return _VQT_REQ_DATE; }
			set { _VQT_REQ_DATE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="CCY_CODE")]
		public String CCY_CODE
		{
			get { return _CCY_CODE; }
			set { _CCY_CODE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="PTERM_CODE")]
		public String PTERM_CODE
		{
			get { return _PTERM_CODE; }
			set { _PTERM_CODE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="EXPIRY_DATE")]
		public DateTime EXPIRY_DATE
		{
			get { return _EXPIRY_DATE; }
			set { _EXPIRY_DATE = value; }
		}

		/// <summary>
		/// Returns the header's own rate field, not a value looked up from CCYRTBM.
		/// </summary>
		[AttributeMapping(TableName = "VQTHDTM", ColumnName="XCHG_RATE")]
		public decimal XCHG_RATE
		{
			get { return _XCHG_RATE; }
			set { _XCHG_RATE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="SVIA_CODE")]
		public String SVIA_CODE
		{
			get { return _SVIA_CODE; }
			set { _SVIA_CODE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="VQT_ODTP_RMKS")]
		public String VQT_ODTP_RMKS
		{
			get { return _VQT_ODTP_RMKS; }
			set { _VQT_ODTP_RMKS = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE
		{
			get { return _ZADD_DATE; }
			set { _ZADD_DATE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZADD_USER")]
		public String ZADD_USER
		{
			get { return _ZADD_USER; }
			set { _ZADD_USER = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE
		{
			get { return _ZCHG_DATE; }
			set { _ZCHG_DATE = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZCHG_USER")]
		public String ZCHG_USER
		{
			get { return _ZCHG_USER; }
			set { _ZCHG_USER = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZSECURITY_CODE1")]
		public String ZSECURITY_CODE1
		{
			get { return _ZSECURITY_CODE1; }
			set { _ZSECURITY_CODE1 = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZSECURITY_CODE2")]
		public String ZSECURITY_CODE2
		{
			get { return _ZSECURITY_CODE2; }
			set { _ZSECURITY_CODE2 = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZSECURITY_CODE3")]
		public String ZSECURITY_CODE3
		{
			get { return _ZSECURITY_CODE3; }
			set { _ZSECURITY_CODE3 = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZSECURITY_CODE4")]
		public String ZSECURITY_CODE4
		{
			get { return _ZSECURITY_CODE4; }
			set { _ZSECURITY_CODE4 = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZSECURITY_CODE5")]
		public String ZSECURITY_CODE5
		{
			get { return _ZSECURITY_CODE5; }
			set { _ZSECURITY_CODE5 = value; }
		}

		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZSECURITY_CODE6")]
		public String ZSECURITY_CODE6
		{
			get { return _ZSECURITY_CODE6; }
			set { _ZSECURITY_CODE6 = value; }
		}

		/// <summary>
		/// The only int among the security properties; the six codes before it are strings.
		/// </summary>
		[AttributeMapping(TableName = "VQTHDTM", ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT
		{
			get { return _ZSECURITY_RIGHT; }
			set { _ZSECURITY_RIGHT = value; }
		}
		#endregion
	}
}
