/*
 * Holds one sales quotation header as a plain property bag: each data property carries an
 * AttributeMapping naming the table and column it is tied to. Nothing here loads or saves data
 * itself. UID02802AUI passes an instance to the UID02802AM model's Retrieves, Default, Update,
 * AddNew, Delete and UserDefine calls and gets one back. It then reads DATA_STATUS_CODE and the
 * Exceptions list to decide whether the result replaces the view's entity. PK_DATA packs the key
 * into one encoded string, which the PICKUP branch of OnRetrieve splits to recover VQT_NO.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;
using Dot.StreamObject;
using Business=Dot.StreamObject;


namespace Ixlelin.UserPanel 
{
/// =====================================================
/// Sales Quotation Data
/// 
/// @depends Framework.EntityObject
/// =====================================================
public class UID02802AE : Business.EntityObject /* implements Entity */
{
		#region Attribute Variables ---------- 
		/// <summary>
		/// Key column VQT_NO of VQTHDTM; OnRetrieve sets only this field before calling Retrieves,
		/// and PK_DATA is built from it alone.
		/// </summary>
		private String _VQT_NO = "";		/* PRIMARY KEY as "PK_QUOTATION_NO" */

 
		private int _ODTP_XREV = 0;          /*    Revision   */

		private String _ODTP_STATUS = "";		/* as "CD_DOCUMENT_STUS" */
 
		private String _ODTP_CODE = "";		/* as "CD_DOCUMENT_TYPE" */
 
		private String _COMP_CODE = "";		/* as "CD_COMPANY" */
 
		private String _BUYER_CODE = "";		/* as "CD_BUYER" */
 
		private String _VEN_CODE = "";		/* as "CD_VENDOR" */
 
		private String _VEN_NAME01 = "";		/* as "TXT_NAME" */
 
		private String _VEN_TERM = "";		/* as "CD_RFQ_DETAIL_TERM" */

		/// <summary>
		/// No initializer, so a new entity holds DateTime.MinValue here and in _EXPIRY_DATE until a
		/// caller or the model sets them.
		/// </summary>
		private DateTime _VQT_REQ_DATE;         /*    REQUEST DATE   */

		private String _CCY_CODE = "";		/* as "CD_CURRENCY" */
 
		private String _PTERM_CODE = "";		/* as "CD_PRICE_TERM" */

		private DateTime _EXPIRY_DATE;         /*    EXPIRE DATE   */
 
		/// <summary>
		/// Starts at zero, so an entity built here and never filled carries a zero rate.
		/// </summary>
		private decimal _XCHG_RATE = 0;          /*    XCHG RATE   */
 
		private String _SVIA_CODE = "";		/* as "CD_DELIVERY_VIA" */

		private String _VQT_ODTP_RMKS = "";		/* as "TEXT_QL_COMMENT" */


		/* Exception control variables------------ */
		public List<LogisticException> Exceptions = new List<LogisticException>();
		
		
		/* Attach variables ----------------------*/
		private String _DATA_ATVT_CODE = "";
		/// <summary>
		/// OnRetrieve copies the returned entity into the view only when this reads "Verified", so
		/// an entity left at this starting value is never shown by a retrieve.
		/// </summary>
		private String _DATA_STATUS_CODE = "Unproven";
		private String _ATVT_CODE = "";
		private String _P_DATA = "";
		/// <summary>
		/// Each entity gets its own Wxf at construction; the public setter can replace it.
		/// </summary>
		private Wxf _Wxf = new Wxf();
		#endregion



		/* Attribute Security variables(as USER) ---------- */
		private String _USECURITY_CODE1 = "";
		private String _USECURITY_CODE2 = "";
		private String _USECURITY_CODE3 = "";
		private String _USECURITY_CODE4 = "";
		private String _USECURITY_CODE5 = "";
		private String _USECURITY_CODE6 = "";
		/// <summary>
		/// Starts at 50; the six code strings above start empty, and nothing in this class reads
		/// any of them.
		/// </summary>
		private int _USECURITY_RIGHT = 50;
		
		/* Attribute Web panel variables ------------------ */
		private String _UZADD_DATE = "";
		/// <summary>
		/// These audit fields are kept as strings, not DateTime, so any date format is whatever the
		/// caller writes.
		/// </summary>
		private String _UZADD_USER = "";
		private String _UZCHG_DATE = "";
		private String _UZCHG_USER = "";



		#region Data Attribute ---------- 
		#region Primary Key -----------------------------
		/// <summary>
		/// The mapping attributes are the only link between these properties and the stored
		/// columns, so a renamed column must be changed here too.
		/// </summary>
		[AttributeMapping(TableName = "VQTHDTM", ColumnName="VQT_NO")]
		public String VQT_NO
		{
			get { return _VQT_NO; }
			set { _VQT_NO = value; }
		}
		#endregion
		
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
		
		/// <summary>
		/// Unlike the other data properties, this one maps to table "VARIABLE", not VQTHDTM.
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName="VEN_NAME01")]
		public String VEN_NAME01
		{
			get { return _VEN_NAME01; }
			set { _VEN_NAME01 = value; }
		}
		
		[AttributeMapping(TableName = "VQTHDTM", ColumnName="VEN_TERM")]
		public String VEN_TERM
		{
			get { return _VEN_TERM; }
			set { _VEN_TERM = value; }
		}
		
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


		#region Data Status Implementation Code ---------- 
		/// <summary>
		/// OnRetrieve tests this against "Verified"; the Update, AddNew, Delete and UserDefine
		/// handlers test only Exceptions.Count.
		/// </summary>
		public String DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}
		
		public String DATA_ATVT_CODE
		{
			get { return _DATA_ATVT_CODE; }
			set { _DATA_ATVT_CODE = value; }
		}
		
		public String ATVT_CODE
		{
			get { return _ATVT_CODE; }
			set { _ATVT_CODE = value; }
		}
		#endregion ---------------------------------


		#region WxF (Activity supporting/working form) -----------        	
		public String P_DATA
		{
			get { return _P_DATA; }
			set { _P_DATA = value; }
		}
		
		public Wxf Wxf
		{
			get { return _Wxf; }
			set { _Wxf = value; }
		}

		/// <summary>
		/// Read-only and rebuilt on each read from VQT_NO, e.g. "Q001" gives the encoded text of
		/// "VQT_NO=Q001". The PICKUP branch splits on '=' after Base64 decoding, so the "VQT_NO"
		/// prefix must match that key.
		/// </summary>
		public String PK_DATA
		{
			get { return ZZGeneral.Base64Encoder("VQT_NO="+VQT_NO); }
		}
		#endregion

		#endregion //---------------- Attribute Definition
		



        #region Attribute Security Value ------- 
        public String USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        public String USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        public String USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        public String USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        public String USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }
        public String USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }
        /// <summary>
        /// Exposed for reading and writing like the six codes above, with no range check on the
        /// value.
        /// </summary>
        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }
        #endregion //---------------- Attribute Security



		#region Web panel ------- 
		public String UZADD_DATE
		{
			get { return _UZADD_DATE; }
			set { _UZADD_DATE = value; }
		}
		public String UZADD_USER
		{
			get { return _UZADD_USER; }
			set { _UZADD_USER = value; }
		}
		public String UZCHG_DATE
		{
			get { return _UZCHG_DATE; }
			set { _UZCHG_DATE = value; }
		}
		public String UZCHG_USER
		{
			get { return _UZCHG_USER; }
			set { _UZCHG_USER = value; }
		}
		#endregion

		/// <summary>
		/// Does nothing; all defaults come from the field initializers above, so a new entity has
		/// empty strings, zero numbers, MinValue dates and an empty Exceptions list.
		/// </summary>
		public UID02802AE()
		{
		}
}
}
