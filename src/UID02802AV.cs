/*
 * Builds and renders a server-side data-entry window for one VQTHDTM record: input controls with
 * code browsers, custom-field controls, audit captions and a paged list panel, all placed in one
 * Window. OnInit must run first. It loads request status data, creates the shared StreamContext
 * (Trans), and hands it to every helper. It then configures each control and attaches the form,
 * lookup and list panel to the window. setValue copies control text into the UID02802AE entity,
 * and getValue copies the entity back into the controls. Render builds the toolbar, applies the
 * lookup filter to the list panel and writes the window's HTML.
 */
using System;
using System.Web;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// One instance holds one window's state. Controls are created by the field initialisers,
	/// configured in OnInit, filled by getValue, read by setValue and drawn by Render.
	/// </summary>
	public class UID02802AV
	{
		//FILE_NAME
		private const string ZFILE_NAME = "UID02802AV";
		//IXLELIN_EDITION
		private const string IXLELIN_EDITION = "MIN";
		//*FormObject
		private XForm oXForm;
		/// <summary>
		/// Keyed string store bound to the HTTP context in OnInit. OnInit reads the event and view
		/// values from it, setValue checks IsPostBack in it, and Render writes the view codes back
		/// before handing it to the window.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
		//;window control	
		private WebLookup _WebLookup = new WebLookup();
		private WebOption _WebOption = new WebOption();
		//*WindowObject
		private Window oWindow = new Window();
		/// <summary>
		/// Created from DbName in OnInit and shared by every helper that needs data access, so it
		/// is null before OnInit.
		/// </summary>
		private StreamContext Trans;
		/// <summary>
		/// Replaced in Render by the toolbar's buttons, which are then added to the window.
		/// </summary>
		private WebBTNS objWebBTNS = new WebBTNS();
		/// <summary>
		/// OnInit replaces this initial instance with the panels built by dbTab. getValue and
		/// Render write named values into that replacement.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs objXEventArgs = new XEventArgs();
		/// <summary>
		/// Paged list panel backed by query QID02802A. It is configured in OnInit and filtered and
		/// processed in Render.
		/// </summary>
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		//;  Base _WebCaption;
		private WebCaption objVQTHDTM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objVQTHDTM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objVQTHDTM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objVQTHDTM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objVQTHDTM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objVQTHDTM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objVQTHDTM_UZADD_DATE = new WebCaption();
		private WebCaption objVQTHDTM_UZADD_USER = new WebCaption();
		private WebCaption objVQTHDTM_UZCHG_DATE = new WebCaption();
		private WebCaption objVQTHDTM_UZCHG_USER = new WebCaption();
		private WebCaption objVQTHDTM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objVQTHDTM_USTAGE_CODE = new WebCaption();
		//: VFS
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		private WebCaption objVQTHDTM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Collects every custom-field control built in OnInit, in the order of the ZZCDFS rows.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();
		// Error or Warming or etc.
		public List<LogisticException> Exceptions = new List<LogisticException>();
		//*Param
		//User setting
		private string _ATVT_CODE = "";
		/// <summary>
		/// OnInit assigns the same value again and uses it as the key for captions, tabs, options,
		/// dependencies and permissions.
		/// </summary>
		private string UID_CODE = "UID02802A";
		private string _DbName = "";
		/// <summary>
		/// Exposed through DATA_STATUS_CODE. The toolbar buttons in Render take the entity's
		/// DATA_STATUS_CODE, not this field.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// setValue fills it and getValue reads it. Render reads DATA_STATUS_CODE and PK_DATA from
		/// it, and the Entity property can replace it.
		/// </summary>
		private UID02802AE _UID02802AEntity = new UID02802AE();
		private WebTextBox objVQTHDTM_VQT_NO = new WebTextBox();
		private WebDigitBox objVQTHDTM_ODTP_XREV = new WebDigitBox();
		private WebTextBox objVQTHDTM_ODTP_STATUS = new WebTextBox();

		//Fields
		private WebTextBox objVQTHDTM_ODTP_CODE = new WebTextBox();
		private WebBrowser objVQTHDTM_ODTP_CODEBrw = new WebBrowser();
		private WebTextBox objVQTHDTM_COMP_CODE = new WebTextBox();
		private WebBrowser objVQTHDTM_COMP_CODEBrw = new WebBrowser();
		private WebTextBox objVQTHDTM_BUYER_CODE = new WebTextBox();
		private WebBrowser objVQTHDTM_BUYER_CODEBrw = new WebBrowser();
		private WebTextBox objVQTHDTM_VEN_CODE = new WebTextBox();
		private WebBrowser objVQTHDTM_VEN_CODEBrw = new WebBrowser();
		private WebTextBox objVARIABLE_VEN_NAME01 = new WebTextBox();
		private WebTextBox objVQTHDTM_VEN_TERM = new WebTextBox();
		private WebBrowser objVQTHDTM_VEN_TERMBrw = new WebBrowser();
		private WebDateBox objVQTHDTM_VQT_REQ_DATE = new WebDateBox();
		private WebTextBox objVQTHDTM_CCY_CODE = new WebTextBox();
		private WebBrowser objVQTHDTM_CCY_CODEBrw = new WebBrowser();
		private WebTextBox objVQTHDTM_PTERM_CODE = new WebTextBox();
		private WebBrowser objVQTHDTM_PTERM_CODEBrw = new WebBrowser();
		private WebDateBox objVQTHDTM_EXPIRY_DATE = new WebDateBox();
		private WebFloatBox objVQTHDTM_XCHG_RATE = new WebFloatBox();
		private WebTextBox objVQTHDTM_SVIA_CODE = new WebTextBox();
		private WebBrowser objVQTHDTM_SVIA_CODEBrw = new WebBrowser();
		private WebMemoBox objVQTHDTM_VQT_ODTP_RMKS = new WebMemoBox();

		/// <summary>
		/// Reads every input control into the entity, converting the text to the entity's field
		/// type through _Convert. This relies on the status data that OnInit binds, because of the
		/// IsPostBack check.
		/// </summary>
		public void setValue()
		{

			// VQT_NO comes from the text box first and may then be overridden below.
			_UID02802AEntity.VQT_NO = _Convert.ToString(objVQTHDTM_VQT_NO.Text);
			// An empty IsPostBack marks the first request. On that request a non-empty
			// lnk_VQTHDTM_VQT_NO request value wins: with lnk_VQTHDTM_VQT_NO=Q1 in the request,
			// VQT_NO becomes Q1 whatever the text box held. On later posts the text box value
			// stands.
			if (_STATUS_DATA["IsPostBack"] == "")
			{
				if (ZZGeneral.XRequest("lnk_VQTHDTM_VQT_NO") != "")
				{
					_UID02802AEntity.VQT_NO = ZZGeneral.XRequest("lnk_VQTHDTM_VQT_NO");
				}

			}
			// The conversion follows the control type: the digit box goes to int, the date boxes
			// to DateTime, the float box to decimal, and the rest stay strings.
			_UID02802AEntity.ODTP_XREV = _Convert.ToInt(objVQTHDTM_ODTP_XREV.Text);
			_UID02802AEntity.ODTP_STATUS = _Convert.ToString(objVQTHDTM_ODTP_STATUS.Text);
			_UID02802AEntity.ODTP_CODE = _Convert.ToString(objVQTHDTM_ODTP_CODE.Text);
			_UID02802AEntity.COMP_CODE = _Convert.ToString(objVQTHDTM_COMP_CODE.Text);
			_UID02802AEntity.BUYER_CODE = _Convert.ToString(objVQTHDTM_BUYER_CODE.Text);
			_UID02802AEntity.VEN_CODE = _Convert.ToString(objVQTHDTM_VEN_CODE.Text);
			// The vendor name is read from the VARIABLE-prefixed box, which OnInit gives an empty
			// STATUS_CODE, unlike the code fields around it.
			_UID02802AEntity.VEN_NAME01 = _Convert.ToString(objVARIABLE_VEN_NAME01.Text);
			_UID02802AEntity.VEN_TERM = _Convert.ToString(objVQTHDTM_VEN_TERM.Text);
			_UID02802AEntity.VQT_REQ_DATE = _Convert.ToDateTime(objVQTHDTM_VQT_REQ_DATE.Text);
			_UID02802AEntity.CCY_CODE = _Convert.ToString(objVQTHDTM_CCY_CODE.Text);
			_UID02802AEntity.PTERM_CODE = _Convert.ToString(objVQTHDTM_PTERM_CODE.Text);
			_UID02802AEntity.EXPIRY_DATE = _Convert.ToDateTime(objVQTHDTM_EXPIRY_DATE.Text);
			_UID02802AEntity.XCHG_RATE = _Convert.ToDecimal(objVQTHDTM_XCHG_RATE.Text);
			_UID02802AEntity.SVIA_CODE = _Convert.ToString(objVQTHDTM_SVIA_CODE.Text);
			_UID02802AEntity.VQT_ODTP_RMKS = _Convert.ToString(objVQTHDTM_VQT_ODTP_RMKS.Text);

		}
		//;...
		public void getValue()
		{
			// Mirrors setValue in the other direction, writing each entity field back into its
			// control as text. It first stores VQT_NO in the UID02802A panels under XVQT_NO, so
			// that panel value needs the panels that OnInit builds.
			objWebPanels["UID02802A", "XVQT_NO"] = _Convert.ToString(_UID02802AEntity.VQT_NO);
			objVQTHDTM_VQT_NO.Text = _Convert.ToString(_UID02802AEntity.VQT_NO);
			objVQTHDTM_ODTP_XREV.Text = _Convert.ToString(_UID02802AEntity.ODTP_XREV);
			objVQTHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID02802AEntity.ODTP_STATUS);
			objVQTHDTM_ODTP_CODE.Text = _Convert.ToString(_UID02802AEntity.ODTP_CODE);
			objVQTHDTM_COMP_CODE.Text = _Convert.ToString(_UID02802AEntity.COMP_CODE);
			objVQTHDTM_BUYER_CODE.Text = _Convert.ToString(_UID02802AEntity.BUYER_CODE);
			objVQTHDTM_VEN_CODE.Text = _Convert.ToString(_UID02802AEntity.VEN_CODE);
			objVARIABLE_VEN_NAME01.Text = _Convert.ToString(_UID02802AEntity.VEN_NAME01);
			objVQTHDTM_VEN_TERM.Text = _Convert.ToString(_UID02802AEntity.VEN_TERM);
			objVQTHDTM_VQT_REQ_DATE.Text = _Convert.ToString(_UID02802AEntity.VQT_REQ_DATE);
			objVQTHDTM_CCY_CODE.Text = _Convert.ToString(_UID02802AEntity.CCY_CODE);
			objVQTHDTM_PTERM_CODE.Text = _Convert.ToString(_UID02802AEntity.PTERM_CODE);
			objVQTHDTM_EXPIRY_DATE.Text = _Convert.ToString(_UID02802AEntity.EXPIRY_DATE);
			objVQTHDTM_XCHG_RATE.Text = _Convert.ToString(_UID02802AEntity.XCHG_RATE);
			objVQTHDTM_SVIA_CODE.Text = _Convert.ToString(_UID02802AEntity.SVIA_CODE);
			objVQTHDTM_VQT_ODTP_RMKS.Text = _Convert.ToString(_UID02802AEntity.VQT_ODTP_RMKS);
			//reveal Audit
			objVQTHDTM_USECURITY_CODE1.Text = _UID02802AEntity.USECURITY_CODE1;
			// The audit captions take the entity's values directly, without _Convert.
			// USECURITY_RIGHT is turned to text with ToString.
			objVQTHDTM_USECURITY_CODE2.Text = _UID02802AEntity.USECURITY_CODE2;
			objVQTHDTM_USECURITY_CODE3.Text = _UID02802AEntity.USECURITY_CODE3;
			objVQTHDTM_USECURITY_CODE4.Text = _UID02802AEntity.USECURITY_CODE4;
			objVQTHDTM_USECURITY_CODE5.Text = _UID02802AEntity.USECURITY_CODE5;
			objVQTHDTM_USECURITY_CODE6.Text = _UID02802AEntity.USECURITY_CODE6;
			objVQTHDTM_USECURITY_RIGHT.Text = _UID02802AEntity.USECURITY_RIGHT.ToString();

			// The USTAGE_CODE caption is not set here; Render fills it from ZZVIEW_STAGEU_CODE.
			objVQTHDTM_UZADD_DATE.Text = _UID02802AEntity.UZADD_DATE;
			objVQTHDTM_UZADD_USER.Text = _UID02802AEntity.UZADD_USER;
			objVQTHDTM_UZCHG_DATE.Text = _UID02802AEntity.UZCHG_DATE;
			objVQTHDTM_UZCHG_USER.Text = _UID02802AEntity.UZCHG_USER;
		}//End Public 

		/// <summary>
		/// Sets up the whole window for one request, and the order of the steps matters. Status
		/// data is bound first, then Trans is created from DbName and handed to every helper.
		/// Captions are loaded before any Caption lookup, the controls are added to the form before
		/// dependencies are attached, and the window's own OnInit runs last, once all panels, the
		/// lookup, the form and the list panel have been added.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			UID_CODE = "UID02802A";
            // DbName must be set here because the StreamContext below is built from it. A value
            // set earlier through the DbName property is overwritten.
            DbName = ZZGeneral.DbName();
			// The status data has to be bound to the context before any of the reads and writes
			// below.
			_STATUS_DATA.OnInit(objHttpContext);
            // Records this window's UID and query codes in the status data. ZZUSQL_CODE matches
            // the USQL_CODE given to the list panel later in this method.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02802A";
            
			// Copies the request's event and view values into the matching properties. Render
			// later reads ZZEventArgs and both view codes.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

			// Every helper below receives this same context.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			XLiveManagement _XLiveManagement = XLiveManagement.getInstance();
			_XLiveManagement.DbName = DbName;
			// The logon ID comes from the live block named by ZZLiveBlock. The permission check
			// for audit captions uses it.
			ZZLOGON_ID = _XLiveManagement[ZZLiveBlock].getValue("LOGON_ID");

			// The language from the status data takes priority; only when it is empty is the live
			// block's LOGON_LANG used.
			if (LOGON_LANG == "")
			{
				LOGON_LANG = _XLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
			}

			// The converter, captions and permission checker share the live block and Trans, so
			// setValue's conversions and the access check run on the same context.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			// oTab
			dbTab odbTab = new dbTab();
			// Builds the tab panels for this UID and replaces objWebPanels with them. This has to
			// happen before the panels are added to the window.
			odbTab.UID_CODE = UID_CODE;
			odbTab.Trans = Trans;
			odbTab.Create();
			objWebPanels = odbTab.Panels;

			// oWindow
			oWindow.AddPanels(objWebPanels);
			// The window gets the same context, live block and language as the helpers.
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			//window ZZ5005
			ZZSetting _ZZSetting = new ZZSetting();
			// The setting object needs Trans before getBoolean is called below.
			_ZZSetting.Trans = Trans;
			// Loads the captions before the first Caption lookup that follows.
			_Captions.LoadCaption();

			// The search-column option starts in VIEW status. When the ZZLOOKUP_ANY_COLUMN setting
			// is true, an "any column" entry is added first and the option's STATUS_CODE and
			// VIEW_STAGEU_CODE switch to HIDDEN.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			bool VIEW_ALL = _ZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
			if (VIEW_ALL)
			{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}

			// Each option key is a table.column name with a localised caption. Render builds the
			// same eleven keys into its any-column list, so a column added here also belongs in
			// that list.
			_WebOption.Add("VQTHDTM.VQT_NO", _Captions.Caption(UID_CODE, "lbl_VQT_NO"));
			_WebOption.Add("VQTHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
			_WebOption.Add("VQTHDTM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
			_WebOption.Add("VQTHDTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
			_WebOption.Add("VQTHDTM.BUYER_CODE", _Captions.Caption(UID_CODE, "lbl_BUYER_CODE"));
			_WebOption.Add("VQTHDTM.VEN_CODE", _Captions.Caption(UID_CODE, "lbl_VEN_CODE"));
			_WebOption.Add("VQTHDTM.VEN_TERM", _Captions.Caption(UID_CODE, "lbl_VEN_TERM"));
			_WebOption.Add("VQTHDTM.CCY_CODE", _Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
			_WebOption.Add("VQTHDTM.PTERM_CODE", _Captions.Caption(UID_CODE, "lbl_PTERM_CODE"));
			_WebOption.Add("VQTHDTM.SVIA_CODE", _Captions.Caption(UID_CODE, "lbl_SVIA_CODE"));
			_WebOption.Add("VQTHDTM.VQT_ODTP_RMKS", _Captions.Caption(UID_CODE, "lbl_VQT_ODTP_RMKS"));

			// The lookup runs query QDD02802A with the option set above. It is added to the window
			// right after.
			_WebLookup.UGET_CODE = "QDD02802A";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;

			oWindow.AddLookUp(_WebLookup);
			XOption _XOption = new XOption();
			_XOption.UID_CODE = UID_CODE;
			_XOption.Trans = Trans;
			XDepend _XDepend = new XDepend();
			_XDepend.UID_CODE = UID_CODE;
			_XDepend.Trans = Trans;
			ZZCDF _ZZCDF = new ZZCDF();
			_ZZCDF.UID_CODE = UID_CODE;
			_ZZCDF.Trans = Trans;
			//oXForm
			oXForm = new XForm();
			// The form takes its UID and database from this window, then receives each control in
			// the order they are set up below.
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			//object		
			objVQTHDTM_VQT_NO.Name = "Txt_VQTHDTM_VQT_NO";
			// Each control follows the same pattern. Name gives its field name, which setValue's
			// request override and the RefreshData calls refer to. Length, Decimal_Point and
			// Compulsory shape its input. STATUS_CODE holds an empty, single or comma-separated
			// list of data statuses. COLSPAN, NEW_LINE and NEW_CELL set its layout, and Index
			// fixes its order.
			objVQTHDTM_VQT_NO.OnBlurEvents = "";
			objVQTHDTM_VQT_NO.Length = 12;
			objVQTHDTM_VQT_NO.Height = 0;
			objVQTHDTM_VQT_NO.Decimal_Point = 0;
			objVQTHDTM_VQT_NO.STATUS_CODE = "";
			objVQTHDTM_VQT_NO.Compulsory = false;
			objVQTHDTM_VQT_NO.Caption = _Captions.Caption(UID_CODE, "lbl_VQT_NO");
			objVQTHDTM_VQT_NO.COLSPAN = 1;
			objVQTHDTM_VQT_NO.ROWSPAN = 1;
			// The fixed controls use Index values 102000 to 119000 in steps of 1000; 105000 and
			// 107000 are not used.
			objVQTHDTM_VQT_NO.Index = 102000;
			objVQTHDTM_VQT_NO.NEW_LINE = true;
			objVQTHDTM_VQT_NO.NEW_CELL = true;
			objVQTHDTM_VQT_NO.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_VQT_NO);

			// The revision number uses a digit box, so setValue reads it with ToInt.
			objVQTHDTM_ODTP_XREV.Name = "Txt_VQTHDTM_ODTP_XREV";
			objVQTHDTM_ODTP_XREV.OnBlurEvents = "";
			objVQTHDTM_ODTP_XREV.Length = 10;
			objVQTHDTM_ODTP_XREV.Height = 0;
			objVQTHDTM_ODTP_XREV.Decimal_Point = 0;
			objVQTHDTM_ODTP_XREV.STATUS_CODE = "";
			objVQTHDTM_ODTP_XREV.Compulsory = false;
			objVQTHDTM_ODTP_XREV.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_XREV");
			objVQTHDTM_ODTP_XREV.COLSPAN = 1;
			objVQTHDTM_ODTP_XREV.ROWSPAN = 1;
			objVQTHDTM_ODTP_XREV.Index = 103000;
			objVQTHDTM_ODTP_XREV.NEW_LINE = false;
			objVQTHDTM_ODTP_XREV.NEW_CELL = true;
			objVQTHDTM_ODTP_XREV.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_ODTP_XREV);

			objVQTHDTM_ODTP_STATUS.Name = "Txt_VQTHDTM_ODTP_STATUS";
			objVQTHDTM_ODTP_STATUS.OnBlurEvents = "";
			objVQTHDTM_ODTP_STATUS.Length = 8;
			objVQTHDTM_ODTP_STATUS.Height = 0;
			objVQTHDTM_ODTP_STATUS.Decimal_Point = 0;
			objVQTHDTM_ODTP_STATUS.STATUS_CODE = "";
			objVQTHDTM_ODTP_STATUS.Compulsory = false;
			objVQTHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
			objVQTHDTM_ODTP_STATUS.COLSPAN = 1;
			objVQTHDTM_ODTP_STATUS.ROWSPAN = 1;
			objVQTHDTM_ODTP_STATUS.Index = 104000;
			objVQTHDTM_ODTP_STATUS.NEW_LINE = false;
			objVQTHDTM_ODTP_STATUS.NEW_CELL = true;
			objVQTHDTM_ODTP_STATUS.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_ODTP_STATUS);

			objVQTHDTM_ODTP_CODE.Name = "Txt_VQTHDTM_ODTP_CODE";
			objVQTHDTM_ODTP_CODE.OnBlurEvents = "";
			objVQTHDTM_ODTP_CODE.Length = 8;
			objVQTHDTM_ODTP_CODE.Height = 0;
			objVQTHDTM_ODTP_CODE.Decimal_Point = 0;
			// The ODTP and company codes list only ADDNEW, while the buyer, vendor and most later
			// fields list ADDNEW,UPDATE.
			objVQTHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW";
			objVQTHDTM_ODTP_CODE.Compulsory = true;
			objVQTHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
			objVQTHDTM_ODTP_CODE.COLSPAN = 1;
			objVQTHDTM_ODTP_CODE.ROWSPAN = 1;
			objVQTHDTM_ODTP_CODE.Index = 106000;
			objVQTHDTM_ODTP_CODE.NEW_LINE = true;
			objVQTHDTM_ODTP_CODE.NEW_CELL = true;
			objVQTHDTM_ODTP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_ODTP_CODE);
			// The browser and the text box carry the same UGET_CODE. ACTIVE_FIELD names the
			// table.column the browser returns.
			objVQTHDTM_ODTP_CODE.Browser = objVQTHDTM_ODTP_CODEBrw;
			objVQTHDTM_ODTP_CODEBrw.UGET_CODE = "BXD20062A";            
			objVQTHDTM_ODTP_CODEBrw.Data_Viewer = "";
			objVQTHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";
            // The empty OnBlurEvents set earlier is replaced here. On blur, RefreshData is called
            // with the UGET code, XREF and this control's own Name.
            objVQTHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('BXD20062A','XREF','Txt_VQTHDTM_ODTP_CODE');";
            objVQTHDTM_ODTP_CODE.UGET_CODE = "BXD20062A";

			objVQTHDTM_COMP_CODE.Name = "Txt_VQTHDTM_COMP_CODE";
			objVQTHDTM_COMP_CODE.OnBlurEvents = "";
			objVQTHDTM_COMP_CODE.Length = 8;
			objVQTHDTM_COMP_CODE.Height = 0;
			objVQTHDTM_COMP_CODE.Decimal_Point = 0;
			objVQTHDTM_COMP_CODE.STATUS_CODE = "ADDNEW";
			objVQTHDTM_COMP_CODE.Compulsory = true;
			objVQTHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
			objVQTHDTM_COMP_CODE.COLSPAN = 1;
			objVQTHDTM_COMP_CODE.ROWSPAN = 1;
			objVQTHDTM_COMP_CODE.Index = 108000;
			objVQTHDTM_COMP_CODE.NEW_LINE = false;
			objVQTHDTM_COMP_CODE.NEW_CELL = true;
			objVQTHDTM_COMP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_COMP_CODE);
			objVQTHDTM_COMP_CODE.Browser = objVQTHDTM_COMP_CODEBrw;
			objVQTHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
			objVQTHDTM_COMP_CODEBrw.Data_Viewer = "";
			objVQTHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";
            objVQTHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_VQTHDTM_COMP_CODE');";
            objVQTHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";

			objVQTHDTM_BUYER_CODE.Name = "Txt_VQTHDTM_BUYER_CODE";
			objVQTHDTM_BUYER_CODE.OnBlurEvents = "";
			objVQTHDTM_BUYER_CODE.Length = 8;
			objVQTHDTM_BUYER_CODE.Height = 0;
			objVQTHDTM_BUYER_CODE.Decimal_Point = 0;
			objVQTHDTM_BUYER_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_BUYER_CODE.Compulsory = true;
			objVQTHDTM_BUYER_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_BUYER_CODE");
			objVQTHDTM_BUYER_CODE.COLSPAN = 1;
			objVQTHDTM_BUYER_CODE.ROWSPAN = 1;
			objVQTHDTM_BUYER_CODE.Index = 109000;
			objVQTHDTM_BUYER_CODE.NEW_LINE = false;
			objVQTHDTM_BUYER_CODE.NEW_CELL = true;
			objVQTHDTM_BUYER_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_BUYER_CODE);
			objVQTHDTM_BUYER_CODE.Browser = objVQTHDTM_BUYER_CODEBrw;
			objVQTHDTM_BUYER_CODEBrw.UGET_CODE = "BUYER_CODE";
			objVQTHDTM_BUYER_CODEBrw.Data_Viewer = "";
			objVQTHDTM_BUYER_CODEBrw.ACTIVE_FIELD = "BUYERTM.BUYER_CODE";
            objVQTHDTM_BUYER_CODE.OnBlurEvents = "RefreshData('BUYER_CODE','XREF','Txt_VQTHDTM_BUYER_CODE');";
            objVQTHDTM_BUYER_CODE.UGET_CODE = "BUYER_CODE";

			objVQTHDTM_VEN_CODE.Name = "Txt_VQTHDTM_VEN_CODE";
			objVQTHDTM_VEN_CODE.OnBlurEvents = "";
			objVQTHDTM_VEN_CODE.Length = 8;
			objVQTHDTM_VEN_CODE.Height = 0;
			objVQTHDTM_VEN_CODE.Decimal_Point = 0;
			objVQTHDTM_VEN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_VEN_CODE.Compulsory = true;
			objVQTHDTM_VEN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_CODE");
			objVQTHDTM_VEN_CODE.COLSPAN = 1;
			objVQTHDTM_VEN_CODE.ROWSPAN = 1;
			objVQTHDTM_VEN_CODE.Index = 110000;
			objVQTHDTM_VEN_CODE.NEW_LINE = true;
			objVQTHDTM_VEN_CODE.NEW_CELL = true;
			objVQTHDTM_VEN_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_VEN_CODE);
			objVQTHDTM_VEN_CODE.Browser = objVQTHDTM_VEN_CODEBrw;
			objVQTHDTM_VEN_CODEBrw.UGET_CODE = "VEN_CODE";
			objVQTHDTM_VEN_CODEBrw.Data_Viewer = "";
			objVQTHDTM_VEN_CODEBrw.ACTIVE_FIELD = "VENRTBM.VEN_CODE";
            objVQTHDTM_VEN_CODE.OnBlurEvents = "RefreshData('VEN_CODE','XREF','Txt_VQTHDTM_VEN_CODE');";
            // OnBlurEvents is assigned twice, so the second value stands: on blur the vendor code
            // calls RefreshData with BXD20150A and VIEW, not VEN_CODE and XREF. The browser and
            // UGET_CODE still use VEN_CODE.
            objVQTHDTM_VEN_CODE.OnBlurEvents = "RefreshData('BXD20150A','VIEW','Txt_VQTHDTM_VEN_CODE');";
            objVQTHDTM_VEN_CODE.UGET_CODE = "VEN_CODE";

			// NEW_LINE is false, so the vendor name follows the vendor code on the same line. It
			// spans four columns with a length of 40.
			objVARIABLE_VEN_NAME01.Name = "Txt_VARIABLE_VEN_NAME01";
			objVARIABLE_VEN_NAME01.OnBlurEvents = "";
			objVARIABLE_VEN_NAME01.Length = 40;
			objVARIABLE_VEN_NAME01.Height = 0;
			objVARIABLE_VEN_NAME01.Decimal_Point = 0;
			objVARIABLE_VEN_NAME01.STATUS_CODE = "";
			objVARIABLE_VEN_NAME01.Compulsory = false;
			objVARIABLE_VEN_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_NAME01");
			objVARIABLE_VEN_NAME01.COLSPAN = 4;
			objVARIABLE_VEN_NAME01.ROWSPAN = 1;
			objVARIABLE_VEN_NAME01.Index = 111000;
			objVARIABLE_VEN_NAME01.NEW_LINE = false;
			objVARIABLE_VEN_NAME01.NEW_CELL = true;
			objVARIABLE_VEN_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_VEN_NAME01);

			objVQTHDTM_VEN_TERM.Name = "Txt_VQTHDTM_VEN_TERM";
			objVQTHDTM_VEN_TERM.OnBlurEvents = "";
			objVQTHDTM_VEN_TERM.Length = 8;
			objVQTHDTM_VEN_TERM.Height = 0;
			objVQTHDTM_VEN_TERM.Decimal_Point = 0;
			objVQTHDTM_VEN_TERM.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_VEN_TERM.Compulsory = true;
			objVQTHDTM_VEN_TERM.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_TERM");
			objVQTHDTM_VEN_TERM.COLSPAN = 1;
			objVQTHDTM_VEN_TERM.ROWSPAN = 1;
			objVQTHDTM_VEN_TERM.Index = 112000;
			objVQTHDTM_VEN_TERM.NEW_LINE = true;
			objVQTHDTM_VEN_TERM.NEW_CELL = true;
			objVQTHDTM_VEN_TERM.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_VEN_TERM);
			objVQTHDTM_VEN_TERM.Browser = objVQTHDTM_VEN_TERMBrw;
			objVQTHDTM_VEN_TERMBrw.UGET_CODE = "UGET0111A";
			objVQTHDTM_VEN_TERMBrw.Data_Viewer = "";
			objVQTHDTM_VEN_TERMBrw.ACTIVE_FIELD = "PMTCDTM.PMT_CODE";
            objVQTHDTM_VEN_TERM.OnBlurEvents = "RefreshData('UGET0111A','XREF','Txt_VQTHDTM_VEN_TERM');";
            objVQTHDTM_VEN_TERM.UGET_CODE = "UGET0111A";

			objVQTHDTM_VQT_REQ_DATE.Name = "Txt_VQTHDTM_VQT_REQ_DATE";
			objVQTHDTM_VQT_REQ_DATE.OnBlurEvents = "";
			objVQTHDTM_VQT_REQ_DATE.Length = 0;
			objVQTHDTM_VQT_REQ_DATE.Height = 0;
			objVQTHDTM_VQT_REQ_DATE.Decimal_Point = 0;
			objVQTHDTM_VQT_REQ_DATE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_VQT_REQ_DATE.Compulsory = true;
			objVQTHDTM_VQT_REQ_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_VQT_REQ_DATE");
			objVQTHDTM_VQT_REQ_DATE.COLSPAN = 1;
			objVQTHDTM_VQT_REQ_DATE.ROWSPAN = 1;
			objVQTHDTM_VQT_REQ_DATE.Index = 113000;
			objVQTHDTM_VQT_REQ_DATE.NEW_LINE = false;
			objVQTHDTM_VQT_REQ_DATE.NEW_CELL = true;
			objVQTHDTM_VQT_REQ_DATE.LINE_REVEAL = false;
			// Both date boxes take their Title from the single-argument Caption overload, which is
			// given no UID_CODE.
			objVQTHDTM_VQT_REQ_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVQTHDTM_VQT_REQ_DATE);

			objVQTHDTM_CCY_CODE.Name = "Txt_VQTHDTM_CCY_CODE";
			objVQTHDTM_CCY_CODE.OnBlurEvents = "";
			// The currency code is limited to 3 characters, unlike the 8 used for the other codes.
			objVQTHDTM_CCY_CODE.Length = 3;
			objVQTHDTM_CCY_CODE.Height = 0;
			objVQTHDTM_CCY_CODE.Decimal_Point = 0;
			objVQTHDTM_CCY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_CCY_CODE.Compulsory = true;
			objVQTHDTM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
			objVQTHDTM_CCY_CODE.COLSPAN = 1;
			objVQTHDTM_CCY_CODE.ROWSPAN = 1;
			objVQTHDTM_CCY_CODE.Index = 114000;
			objVQTHDTM_CCY_CODE.NEW_LINE = false;
			objVQTHDTM_CCY_CODE.NEW_CELL = true;
			objVQTHDTM_CCY_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_CCY_CODE);
			objVQTHDTM_CCY_CODE.Browser = objVQTHDTM_CCY_CODEBrw;
			objVQTHDTM_CCY_CODEBrw.UGET_CODE = "BXD20126A";
			objVQTHDTM_CCY_CODEBrw.Data_Viewer = "";
			objVQTHDTM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";
            objVQTHDTM_CCY_CODE.OnBlurEvents = "RefreshData('BXD20126A','XREF','Txt_VQTHDTM_CCY_CODE');";
            objVQTHDTM_CCY_CODE.UGET_CODE = "BXD20126A";

			objVQTHDTM_PTERM_CODE.Name = "Txt_VQTHDTM_PTERM_CODE";
			objVQTHDTM_PTERM_CODE.OnBlurEvents = "";
			objVQTHDTM_PTERM_CODE.Length = 8;
			objVQTHDTM_PTERM_CODE.Height = 0;
			objVQTHDTM_PTERM_CODE.Decimal_Point = 0;
			objVQTHDTM_PTERM_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_PTERM_CODE.Compulsory = false;
			objVQTHDTM_PTERM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PTERM_CODE");
			objVQTHDTM_PTERM_CODE.COLSPAN = 1;
			objVQTHDTM_PTERM_CODE.ROWSPAN = 1;
			objVQTHDTM_PTERM_CODE.Index = 115000;
			objVQTHDTM_PTERM_CODE.NEW_LINE = true;
			objVQTHDTM_PTERM_CODE.NEW_CELL = true;
			objVQTHDTM_PTERM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_PTERM_CODE);
			objVQTHDTM_PTERM_CODE.Browser = objVQTHDTM_PTERM_CODEBrw;
			objVQTHDTM_PTERM_CODEBrw.UGET_CODE = "PTERM_CODE";
			objVQTHDTM_PTERM_CODEBrw.Data_Viewer = "";
			objVQTHDTM_PTERM_CODEBrw.ACTIVE_FIELD = "PTERMTM.PTERM_CODE";
            objVQTHDTM_PTERM_CODE.OnBlurEvents = "RefreshData('PTERM_CODE','XREF','Txt_VQTHDTM_PTERM_CODE');";
            objVQTHDTM_PTERM_CODE.UGET_CODE = "PTERM_CODE";

			objVQTHDTM_EXPIRY_DATE.Name = "Txt_VQTHDTM_EXPIRY_DATE";
			objVQTHDTM_EXPIRY_DATE.OnBlurEvents = "";
			objVQTHDTM_EXPIRY_DATE.Length = 0;
			objVQTHDTM_EXPIRY_DATE.Height = 0;
			objVQTHDTM_EXPIRY_DATE.Decimal_Point = 0;
			objVQTHDTM_EXPIRY_DATE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_EXPIRY_DATE.Compulsory = false;
			objVQTHDTM_EXPIRY_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_EXPIRY_DATE");
			objVQTHDTM_EXPIRY_DATE.COLSPAN = 1;
			objVQTHDTM_EXPIRY_DATE.ROWSPAN = 1;
			objVQTHDTM_EXPIRY_DATE.Index = 116000;
			objVQTHDTM_EXPIRY_DATE.NEW_LINE = false;
			objVQTHDTM_EXPIRY_DATE.NEW_CELL = true;
			objVQTHDTM_EXPIRY_DATE.LINE_REVEAL = false;
			objVQTHDTM_EXPIRY_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVQTHDTM_EXPIRY_DATE);

			objVQTHDTM_XCHG_RATE.Name = "Txt_VQTHDTM_XCHG_RATE";
			objVQTHDTM_XCHG_RATE.OnBlurEvents = "";
			objVQTHDTM_XCHG_RATE.Length = 15;
			objVQTHDTM_XCHG_RATE.Height = 0;
			// The exchange rate allows 7 decimal places within a length of 15, and setValue reads
			// it with ToDecimal.
			objVQTHDTM_XCHG_RATE.Decimal_Point = 7;
			objVQTHDTM_XCHG_RATE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_XCHG_RATE.Compulsory = true;
			objVQTHDTM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
			objVQTHDTM_XCHG_RATE.COLSPAN = 1;
			objVQTHDTM_XCHG_RATE.ROWSPAN = 1;
			objVQTHDTM_XCHG_RATE.Index = 117000;
			objVQTHDTM_XCHG_RATE.NEW_LINE = false;
			objVQTHDTM_XCHG_RATE.NEW_CELL = true;
			objVQTHDTM_XCHG_RATE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_XCHG_RATE);

			objVQTHDTM_SVIA_CODE.Name = "Txt_VQTHDTM_SVIA_CODE";
			objVQTHDTM_SVIA_CODE.OnBlurEvents = "";
			objVQTHDTM_SVIA_CODE.Length = 8;
			objVQTHDTM_SVIA_CODE.Height = 0;
			objVQTHDTM_SVIA_CODE.Decimal_Point = 0;
			objVQTHDTM_SVIA_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_SVIA_CODE.Compulsory = false;
			objVQTHDTM_SVIA_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_SVIA_CODE");
			objVQTHDTM_SVIA_CODE.COLSPAN = 1;
			objVQTHDTM_SVIA_CODE.ROWSPAN = 1;
			objVQTHDTM_SVIA_CODE.Index = 118000;
			objVQTHDTM_SVIA_CODE.NEW_LINE = true;
			objVQTHDTM_SVIA_CODE.NEW_CELL = true;
			objVQTHDTM_SVIA_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_SVIA_CODE);
			objVQTHDTM_SVIA_CODE.Browser = objVQTHDTM_SVIA_CODEBrw;
			objVQTHDTM_SVIA_CODEBrw.UGET_CODE = "SVIA_CODE";
			objVQTHDTM_SVIA_CODEBrw.Data_Viewer = "";
			objVQTHDTM_SVIA_CODEBrw.ACTIVE_FIELD = "SVIATBM.SVIA_CODE";
            objVQTHDTM_SVIA_CODE.OnBlurEvents = "RefreshData('SVIA_CODE','XREF','Txt_VQTHDTM_SVIA_CODE');";
            objVQTHDTM_SVIA_CODE.UGET_CODE = "SVIA_CODE";

			objVQTHDTM_VQT_ODTP_RMKS.Name = "Txt_VQTHDTM_VQT_ODTP_RMKS";
			objVQTHDTM_VQT_ODTP_RMKS.OnBlurEvents = "";
			objVQTHDTM_VQT_ODTP_RMKS.Length = 60;
			objVQTHDTM_VQT_ODTP_RMKS.Height = 0;
			objVQTHDTM_VQT_ODTP_RMKS.Decimal_Point = 0;
			objVQTHDTM_VQT_ODTP_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objVQTHDTM_VQT_ODTP_RMKS.Compulsory = false;
			objVQTHDTM_VQT_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_VQT_ODTP_RMKS");
			// The remarks memo spans four columns on its own line.
			objVQTHDTM_VQT_ODTP_RMKS.COLSPAN = 4;
			objVQTHDTM_VQT_ODTP_RMKS.ROWSPAN = 1;
			objVQTHDTM_VQT_ODTP_RMKS.Index = 119000;
			objVQTHDTM_VQT_ODTP_RMKS.NEW_LINE = true;
			objVQTHDTM_VQT_ODTP_RMKS.NEW_CELL = true;
			objVQTHDTM_VQT_ODTP_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objVQTHDTM_VQT_ODTP_RMKS);
			//CDF
			_ZZCDF.Process();
			AComponent _ZZComponent;
			foreach (VContexts R in _ZZCDF.ZZCDFS)
			{
				// Picks the control type from CDF_TP_CODE: D gives a date box, L a check box, N a
				// float box, and any other value, including empty, a text box.
				if( R.getValue("CDF_TP_CODE") == "D" )
				{
					_ZZComponent = new WebDateBox();
				}
				else if( R.getValue("CDF_TP_CODE") == "L" )
				{
					_ZZComponent = new WebCheckBox();
				}
				else if( R.getValue("CDF_TP_CODE") == "N" )
				{
					_ZZComponent = new WebFloatBox();
				}
				else
				{
					_ZZComponent = new WebTextBox();
				}
			
				// The name is Txt_CDF_ followed by CDF_CODE; for example, a CDF_CODE of X1 gives
				// Txt_CDF_X1. Length, decimals and status come from the row, and Height is 1 for
				// every custom field.
				_ZZComponent.Name = "Txt_CDF_" + R.getValue("CDF_CODE");
				_ZZComponent.Length = R.getInteger("CDF_LENGTH");
				_ZZComponent.Height = 1;
				_ZZComponent.Decimal_Point = R.getInteger("DECIMAL_POINT");
				_ZZComponent.STATUS_CODE = R.getValue("STATUS_CODE");
				// A nullable column gives a control that is not compulsory, and a column that does
				// not allow nulls gives a compulsory one.
				_ZZComponent.Compulsory = !R.getBoolean("COLUMN_NULLABLE");
				// A non-empty LABEL_ID is looked up as a localised caption; otherwise CDF_NAME01
				// is shown as it is.
				if (R.getValue("LABEL_ID") != "")
				{
					_ZZComponent.Caption = _Captions.Caption(UID_CODE, R.getValue("LABEL_ID"));
				}
				else
				{
					_ZZComponent.Caption =   R.getValue("CDF_NAME01");
				}
				_ZZComponent.COLSPAN = 1;
				_ZZComponent.ROWSPAN = 1;
				// Unlike the fixed controls, the Index comes from the row's ORDINAL.
				_ZZComponent.Index = R.getInteger("ORDINAL");
				_ZZComponent.NEW_LINE = true;
				_ZZComponent.NEW_CELL = true;
				_ZZComponent.LINE_REVEAL = false;
				// The control is kept in _ZZCDFElect as well as added to the form.
				_ZZCDFElect.Add(_ZZComponent);
				oXForm.AddObject(_ZZComponent);
			}
			//Audit
                if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
                {
                    // The audit captions are added only when the logon user has the SECURITY_CODE
                    // right for this UID. They go in through AuthObject rather than AddObject, and
                    // NEW_LINE is set on every other caption so they sit in pairs.
                    objVQTHDTM_USECURITY_CODE1.NEW_LINE = true;
                    objVQTHDTM_USECURITY_CODE1.Name = "Txt_VQTHDTM_USECURITY_CODE1";
                    objVQTHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                    oXForm.AuthObject(objVQTHDTM_USECURITY_CODE1);

                    objVQTHDTM_USECURITY_CODE2.Name = "Txt_VQTHDTM_USECURITY_CODE2";
                    objVQTHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                    oXForm.AuthObject(objVQTHDTM_USECURITY_CODE2);

                    objVQTHDTM_USECURITY_CODE3.NEW_LINE = true;
                    objVQTHDTM_USECURITY_CODE3.Name = "Txt_VQTHDTM_USECURITY_CODE3";
                    objVQTHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                    oXForm.AuthObject(objVQTHDTM_USECURITY_CODE3);

                    objVQTHDTM_USECURITY_CODE4.Name = "Txt_VQTHDTM_USECURITY_CODE4";
                    objVQTHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                    oXForm.AuthObject(objVQTHDTM_USECURITY_CODE4);

                    objVQTHDTM_USECURITY_CODE5.NEW_LINE = true;
                    objVQTHDTM_USECURITY_CODE5.Name = "Txt_VQTHDTM_USECURITY_CODE5";
                    objVQTHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                    oXForm.AuthObject(objVQTHDTM_USECURITY_CODE5);

                    objVQTHDTM_USECURITY_CODE6.Name = "Txt_VQTHDTM_USECURITY_CODE6";
                    objVQTHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                    oXForm.AuthObject(objVQTHDTM_USECURITY_CODE6);

                    objVQTHDTM_USECURITY_RIGHT.NEW_LINE = true;
                    objVQTHDTM_USECURITY_RIGHT.Name = "Txt_VQTHDTM_USECURITY_RIGHT";
                    objVQTHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                    oXForm.AuthObject(objVQTHDTM_USECURITY_RIGHT);

                    objVQTHDTM_USTAGE_CODE.NEW_LINE = false;
                    objVQTHDTM_USTAGE_CODE.Name = "Txt_VQTHDTM_USTAGE_CODE";
                    objVQTHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                    oXForm.AuthObject(objVQTHDTM_USTAGE_CODE);
                    //+
                    objVQTHDTM_UZADD_DATE.NEW_LINE = true;
                    objVQTHDTM_UZADD_DATE.Name = "Txt_VQTHDTM_UZADD_DATE";
                    objVQTHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                    oXForm.AuthObject(objVQTHDTM_UZADD_DATE);

                    objVQTHDTM_UZADD_USER.Name = "Txt_VQTHDTM_UZADD_USER";
                    objVQTHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                    oXForm.AuthObject(objVQTHDTM_UZADD_USER);

                    objVQTHDTM_UZCHG_DATE.NEW_LINE = true;
                    objVQTHDTM_UZCHG_DATE.Name = "Txt_VQTHDTM_UZCHG_DATE";
                    objVQTHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                    oXForm.AuthObject(objVQTHDTM_UZCHG_DATE);

                    objVQTHDTM_UZCHG_USER.Name = "Txt_VQTHDTM_UZCHG_USER";
                    objVQTHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                    oXForm.AuthObject(objVQTHDTM_UZCHG_USER);
                }

			// This hidden box is always added. Its Index of 102002 comes right after the VQT_NO
			// box's 102000.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

			// The UID caption has fixed text and is added through AuthObject whatever the access
			// right.
			objVQTHDTM_XUID_CODE.NEW_LINE = true;
			objVQTHDTM_XUID_CODE.Name = "Txt_VQTHDTM_XUID_CODE";
			objVQTHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			objVQTHDTM_XUID_CODE.Text = "UID02802A";
			oXForm.AuthObject(objVQTHDTM_XUID_CODE);

			_Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			// Dependencies are processed and attached only after every control, including the
			// custom ones, is on the form. The form then joins the window.
			_XDepend.Process();
			oXForm.AddXDepend(_XDepend.Depends);
			//;-WindowObject
			oWindow.AddWebForm(oXForm);

			//View Panel::WebXFPanels
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			// The list panel shows 15 rows per page in VIEW status from query QID02802A, and its
			// own OnInit runs before WxfLook_Up is turned on.
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02802A";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;

			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);

			_WebCellsPanel.WxfLook_Up = true;

            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            // The window's OnInit runs last, once all of its parts have been added.
            oWindow.DbName = DbName;
			oWindow.OnInit(objHttpContext);
           

		}


		/// <summary>
		/// Draws the window. It sets the panel status, builds the toolbar from the entity's data
		/// status, copies the view codes to the status data, window and list panel, and applies the
		/// lookup filter. It then processes the list panel and finally renders. It needs the
		/// objects that OnInit prepares.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			//Status
            objWebPanels.setValue("UID02802A", "view_status", _WebCellsPanel.VIEW_STATUS);
			// Stores the list panel's VIEW_STATUS and the view stage in the UID02802A panels.
			objWebPanels["UID02802A", "stage"] = ZZVIEW_STAGEU_CODE;
			//;*ToolBar
			dbToolbar odbToolbar = new dbToolbar();
			// Builds the BASIC toolbar for the entity's data status and replaces objWebBTNS with
			// the result.
			odbToolbar.BTNS_CODE = "BASIC;";
			odbToolbar.UID_CODE = UID_CODE;
			odbToolbar.Trans = Trans;
			odbToolbar.DATA_STATUS_CODE = _UID02802AEntity.DATA_STATUS_CODE;
			odbToolbar.Process();
			objWebBTNS = odbToolbar.XWebBTNS;

			//;FunButtons
			ZZBTNS _UID02802A_FUNS = new ZZBTNS();
			// Processes the FUNS-class buttons for two codes separated by a semicolon.
			_UID02802A_FUNS.BTNS_CODE = "UID02802A_FUNS;Basic_VFS";
			_UID02802A_FUNS.UID_CODE = UID_CODE;
			_UID02802A_FUNS.BTN_CLASS_CODE = "FUNS";
			_UID02802A_FUNS.Trans = Trans;
			_UID02802A_FUNS.DATA_STATUS_CODE = _UID02802AEntity.DATA_STATUS_CODE;
			_UID02802A_FUNS.Process();
			if( _UID02802A_FUNS.BTNS != null )
            {
            }

            ZZBTNS _ZZBTNS_E = new ZZBTNS();
			// Processes the PRINT-class buttons, which also take the view stage.
			_ZZBTNS_E.BTNS_CODE = "ADVANCE;UID02802A";
			_ZZBTNS_E.UID_CODE = UID_CODE;
			_ZZBTNS_E.BTN_CLASS_CODE = "PRINT";
			_ZZBTNS_E.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_ZZBTNS_E.Trans = Trans;
			_ZZBTNS_E.DATA_STATUS_CODE = _UID02802AEntity.DATA_STATUS_CODE;
			_ZZBTNS_E.Process();
			if( _ZZBTNS_E.BTNS != null )
            {
            }

			// Only the toolbar built from BASIC is added to the window.
			oWindow.AddToolBar(objWebBTNS);

			//*Object Data

			objVQTHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// The USTAGE_CODE caption shows the view stage. Both view codes are written back into
			// the status data, which the window receives below, and are copied to the window and
			// the list panel.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;

			// Points the list panel at the entity's primary-key data.
			_WebCellsPanel.Pointer_Value = _UID02802AEntity.PK_DATA;// PK_DATA

            if( _WebCellsPanel.USQL_CODE != "")
            {
                // A filter is added only when both a search column and a search value are set.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
				{
					//:Add to JS
					string _ZZLOOKUP_ANY_COLUMN = "";
					// The list starts with a semicolon: ";VQTHDTM.VQT_NO;VQTHDTM.ODTP_STATUS;…" up
					// to VQT_ODTP_RMKS, the same eleven keys that OnInit adds to the option.
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.VQT_NO";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.ODTP_STATUS";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.ODTP_CODE";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.COMP_CODE";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.BUYER_CODE";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.VEN_CODE";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.VEN_TERM";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.CCY_CODE";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.PTERM_CODE";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.SVIA_CODE";
					_ZZLOOKUP_ANY_COLUMN += ";VQTHDTM.VQT_ODTP_RMKS";
					// Logs the chosen option at error level under this file's name.
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					// An option text that contains a semicolon is treated as a ready-made column
					// list. The exact text ZZLOOKUP_ANY_COLUMN expands to the list built above.
					// Any other text is a single column; for example, option VQTHDTM.VEN_CODE with
					// value V01 calls AddXWhereClause("", "VQTHDTM.VEN_CODE", "V01").
					if (_WebOption.Text.IndexOf(";") >= 0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
					}
					else
					{
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}
            }            
            
			// The list panel is processed only after its filter has been applied.
			_WebCellsPanel.Process();
			// The window gets the updated status data, an empty template and the exception list
			// before it writes the HTML.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02802A";
			oWindow.Template = "";
			oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;    
		    oWindow.Render(objTextWriter);
		}

		/// <summary>
		/// Public Method of Entity
		/// </summary>
		/// <returns></returns>
		/// 
		public UID02802AE Entity
		{
			// Replacing the entity changes what setValue fills, what getValue shows and the data
			// status and key that Render uses.
			get
			{
				return _UID02802AEntity;
			}

			set
			{
				_UID02802AEntity = value;
			}

		}
		//ZZLookup
		public string ZZLookup
		{
			get
			{
				// This is the search value that Render combines with ZZWebOption into the list
				// filter.
				return _WebLookup.Text;
			}
			set
			{
				_WebLookup.Text = value;
			}

		}
        //ZZWebOption        
        public string ZZWebOption
        {
            get
            {
                // This is the column key or semicolon list that chooses how Render builds the
                // filter.
                return _WebOption.Text;
            }
            set
            {
                _WebOption.Text = value;
            }
        }

		public WebPanels ZZPanels
		{
			// OnInit replaces these panels with those from dbTab, so a value set before OnInit is
			// lost.
			get
			{
				return objWebPanels;
			}
			set
			{
				objWebPanels = value;
			}

		}

		public string DbName
		{
			// OnInit overwrites this from ZZGeneral.DbName() before creating Trans.
			get
			{
				return _DbName;
			}
			set
			{
				_DbName = value;
			}
		}

		public string ZZLiveBlock
		{
			// OnInit loads this from the status data, and it then selects the live block for the
			// logon ID, language and converter.
			get
			{
				return this._ZZLiveBlock;
			}
			set
			{
				this._ZZLiveBlock = value;
			}
		}



		//Master
		public string ZZLOGON_ID
		{
			get
			{
				// OnInit takes this from the live block's LOGON_ID, and it is used for the
				// SECURITY_CODE access check.
				return this._ZZLOGON_ID;
			}
			set
			{
				this._ZZLOGON_ID = value;
			}
		}

		//Setting

		public string ZZEventOpts
		{
			get
			{
				// OnInit loads this from the status data.
				return this._ZZEventOpts;
			}
			set
			{
				this._ZZEventOpts = value;
			}
		}
        
		// ZZVIEW_STATUS_CODE
		public string ZZVIEW_STATUS_CODE
		{
			get
			{
				// OnInit loads this from the status data, and Render writes it back and passes it
				// to the window and list panel.
				return this._ZZVIEW_STATUS_CODE;
			}
			set
			{
				this._ZZVIEW_STATUS_CODE = value;
			}
		}

		public string ZZVIEW_STAGEU_CODE
		{
			get
			{
				// Render uses it for the stage caption, the PRINT buttons, the panel stage, the
				// window and the list panel.
				return this._ZZVIEW_STAGEU_CODE;
			}
			set
			{
				this._ZZVIEW_STAGEU_CODE = value;
			}
		}

		public string ZZEventStatus
		{
			get
			{
				// OnInit loads this from the status data.
				return this._ZZEventStatus;
			}
			set
			{
				this._ZZEventStatus = value;
			}
		}

		public string ZZEventStage
		{
			get
			{
				// OnInit loads this from the status data.
				return this._ZZEventStage;
			}
			set
			{
				this._ZZEventStage = value;
			}
		}

		public string ZZEventArgs
		{
			get
			{
				// Render passes this to the list panel.
				return this._ZZEventArgs;
			}
			set
			{
				this._ZZEventArgs = value;
			}
		}
		//LOGON_LANG

		public string LOGON_LANG
		{
			get
			{
				// This comes from the status data, or from the live block when that is empty, and
				// is given to the window.
				return this._LOGON_LANG;
			}
			set
			{
				this._LOGON_LANG = value;
			}
		}
        
		// ATVT_CODE
 
		public string ATVT_CODE
		{
			get
			{
				// Empty unless a caller sets it.
				return this._ATVT_CODE;
			}
			set
			{
				this._ATVT_CODE = value;
			}
		}

        // DATA_STATUS_CODE
        public string DATA_STATUS_CODE
        {
            get
            {
                // Starts as NONE. The toolbars in Render read the entity's DATA_STATUS_CODE
                // instead.
                return this._DATA_STATUS_CODE;
            }
            set
            {
                this._DATA_STATUS_CODE = value;
            }
        }
	}//End Public 
}//End NameSpace
