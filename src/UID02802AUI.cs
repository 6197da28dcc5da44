using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel
{
	/// <summary> 
	/// Enquiry about Sales Quotation
	/// </summary>

	///<summary>
	/// 建立報價單：建立物流設定(VQTHDTM) 
	/// 組合。
	///<summary>
	///<description>
	/// 客戶詢價之後，買賣雙方如果須進一步洽談，代表要做成交易，此時可建立報價單，報價單之
	/// 訴求是確立客戶下一步付款的方式，所以報價單是描述付款方式與其他各項出貨條件。   
	///<description>
	public class UID02802AUI : Ixlelin.Framework.Business.BaseAction /* BaseEvent, implement IEvent */ 
	{    	
		/// <summary>
		/// Tag passed to every ZZTrace call in this class so its log lines can be told apart.
		/// </summary>
		private const string ZFILE_NAME = "UID02802AC"; 
		private const string IXLELIN_EDITION = "MIN";
		private XEventArgs _XEventArgs = new XEventArgs();
		/// <summary>
		/// Model that does the retrieve, default, add, update, delete and user-defined work;
		/// Process gives it the same transaction as this page.
		/// </summary>
		private UID02802AM _UID02802AM = new UID02802AM();
		private WebLookup objWebLookup = new WebLookup();
		private WebOption objWebOption = new WebOption();
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		private ZZCaptions _Captions = new ZZCaptions();
        /// <summary>
        /// View that holds the page entity and panel state; every handler reads its input here and
        /// writes its outcome back here.
        /// </summary>
        private UID02802AV _UID02802AV = new UID02802AV();
        
	 	public UID02802AUI()
	 	{

	 	}  //-- End of constructor

		/// <pseudocode>
		/// ===========================================
		/// START RetrieveData
		///     Call Master method RetrieveData for given parameters
		/// END RetrieveData
		///
		/// => DO WebPage_Load:Retrieve
		/// ===========================================
		///</pseudocode>
		/// <remarks>
		///   Note that input parameters was passed from .aspx page
		///</remarks>
		public override void OnRetrieve(string cDefined_Code) 
		{	 
			/* Input parameters.def as parameter ---------------- */
			//- system common parameter
			_XEventArgs.UDEF_CODE = cDefined_Code;
			//- specific input parameter
			UID02802AE entity = _UID02802AV.Entity;

            // LOOKUP picks the search columns. An empty option searches VQT_NO only,
            // ZZLOOKUP_ANY_COLUMN searches the header columns listed below, and any other option
            // is taken as one column name.
            if (cDefined_Code == "LOOKUP")                
            {
                // Comparison is with an empty string, so a null option goes down the single-column
                // branch instead of the VQT_NO default.
                if (_UID02802AV.ZZWebOption != "")
                {
                    if (_UID02802AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        /* Input by any lookup --------------- */
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02802AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02802AV.ZZWebOption;

                        // The lookup text and column are saved in the panel store so that
                        // ACTIVETAB can restore the same search later.
                        _UID02802AV.ZZPanels["UID02802A", "lookup"] = _UID02802AV.ZZLookup;
                        _UID02802AV.ZZPanels["UID02802A", "column"] = _UID02802AV.ZZWebOption;
                    }
                    else
                    {
                        /* Input by any lookup --------------- */
                        String cTableColumns = "";
                        // Each name is prefixed with ';', so the list starts with a separator,
                        // e.g. ";VQTHDTM.VQT_NO;VQTHDTM.ODTP_STATUS". Adding a column means adding
                        // one more line in this form.
                        cTableColumns += ";" + "VQTHDTM.VQT_NO";  /* as PK_QUOTATION_NO */
                        cTableColumns += ";" + "VQTHDTM.ODTP_STATUS";  /* as CD_DOCUMENT_STUS */
                        cTableColumns += ";" + "VQTHDTM.ODTP_CODE";  /* as CD_DOCUMENT_TYPE */
                        cTableColumns += ";" + "VQTHDTM.COMP_CODE";  /* as CD_COMPANY */
                        cTableColumns += ";" + "VQTHDTM.BUYER_CODE";  /* as CD_BUYER */
                        cTableColumns += ";" + "VQTHDTM.VEN_CODE";  /* as CD_VENDOR */
                        cTableColumns += ";" + "VQTHDTM.VEN_TERM";  /* as CD_RFQ_DETAIL_TERM */
                        cTableColumns += ";" + "VQTHDTM.CCY_CODE";  /* as CD_CURRENCY */
                        cTableColumns += ";" + "VQTHDTM.PTERM_CODE";  /* as CD_PRICE_TERM */
                        cTableColumns += ";" + "VQTHDTM.SVIA_CODE";  /* as CD_DELIVERY_VIA */
                        cTableColumns += ";" + "VQTHDTM.VQT_ODTP_RMKS";  /* as TEXT_QL_COMMENT */
                                                
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02802AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cTableColumns;

                        _UID02802AV.ZZPanels["UID02802A", "lookup"] = _UID02802AV.ZZLookup;
                        // The marker is stored in place of the column list so that a restored tab
                        // takes this same branch again.
                        _UID02802AV.ZZPanels["UID02802A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }

                }
                else
                {
                    /* Input by any lookup --------------- */
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02802AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "VQT_NO"; /* as PK_QUOTATION_NO */

                    _UID02802AV.ZZPanels["UID02802A", "lookup"] = _UID02802AV.ZZLookup;
                    // The empty option is stored as the column, so that a restored tab takes this
                    // same branch again.
                    _UID02802AV.ZZPanels["UID02802A", "column"] = _UID02802AV.ZZWebOption;
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
				// ZZEventOpts holds '|'-separated name=value pairs with Base64 values. Only VQT_NO
				// is read, which matches the "VQT_NO=..." pair built by UID02802AE.PK_DATA.
				Spliter objSpliter = new Spliter(_UID02802AV.ZZEventOpts);
				objSpliter.Separator = '|';
				objSpliter.Separatorb = '=';
				objSpliter.DecodeBase64 = true;
				objSpliter.Split();

                entity.VQT_NO = (String)objSpliter["VQT_NO"];  /* as PK_QUOTATION_NO */
            	
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
            	// ACTIVETAB restores the search, stage, view status and key saved under the
            	// "UID02802A" panel, so switching tabs shows the same quotation again.
            	_UID02802AV.ZZLookup = _UID02802AV.ZZPanels["UID02802A", "lookup"];
            	_UID02802AV.ZZWebOption = _UID02802AV.ZZPanels["UID02802A", "column"];
				_UID02802AV.ZZEventStage = _UID02802AV.ZZPanels["UID02802A", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02802AV.ZZPanels.getVContexts("UID02802A", "view_status");
				entity.VQT_NO = _UID02802AV.ZZPanels["UID02802A","XVQT_NO"];  /* as PK_QUOTATION_NO */			
            }
            /* --------------------------------------------------- */
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
			// Codes other than these three, such as the "NEXT" sent after a delete, come straight
			// here with the entity as it is on the view.
			UID02802AE resultEntity = _UID02802AM.Retrieves(_XEventArgs, entity);
            /* --------------------------------------------------- */
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + resultEntity.DATA_STATUS_CODE);
            foreach (LogisticException ex in resultEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + resultEntity.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, resultEntity.VQT_NO);

            // Both branches do the same thing: the view entity is replaced only when the result is
            // "Verified". Otherwise the page keeps its old entity and shows only the exceptions.
            if (cDefined_Code == "LOOKUP")
            {
                if (resultEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02802AV.Entity = resultEntity;
                    _UID02802AV.ZZVIEW_STATUS_CODE = _UID02802AV.ZZEventStatus;
                    _UID02802AV.ZZVIEW_STAGEU_CODE = _UID02802AV.ZZEventStage;
                }
            }
            else
            {
                if (resultEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02802AV.Entity = resultEntity;
                    _UID02802AV.ZZVIEW_STATUS_CODE = _UID02802AV.ZZEventStatus;
                    _UID02802AV.ZZVIEW_STAGEU_CODE = _UID02802AV.ZZEventStage;
                }
            }

            // Exceptions are always passed on, even when the entity is not, so the page can show
            // why nothing was found.
            _UID02802AV.Exceptions = resultEntity.Exceptions;            
	 	}  //-- End of Select_RetrieveData --


		/// <pseudocode>
		/// ===========================================
		/// IF CheckExceptions IS NOT EMPTY THEN
		///     DISPLAY the error message on webpage
		/// ELSE		
		///     Move selected values back to entity
		/// -------------------------------------
		/// END IF
		/// ===========================================
		///</pseudocode>
		/// <remarks>
		///   Note that output parameters were passed to .aspx page
		///</remarks>
		public override void OnDefault() 
		{        	
			UID02802AE entity = _UID02802AM.Default(_UID02802AV.Entity);

			// Commit runs only when the model reports no business errors. Otherwise the
			// transaction is left open, and Process closes it in its finally block.
			if (entity.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02802AV.Entity = entity;
                _UID02802AV.ZZVIEW_STATUS_CODE = _UID02802AV.ZZEventStatus;
                _UID02802AV.ZZVIEW_STAGEU_CODE = _UID02802AV.ZZEventStage;
			} 

			//- pass the outcome 
                        _UID02802AV.Exceptions = entity.Exceptions;
		}  //-- End of Select_ClearData --

		
		/// <pseudocode>
		/// ==========================================
		/// START TRANSACTION
		///     IF CheckExceptions IS EMPTY THEN
		///         COMMIT and show the updated entity
		///     ELSE
		///         DISPLAY the error message on webpage
		///     END IF
		/// END TRANSACTION
		/// ===========================================
		///</pseudocode>
		/// <remarks>
		///   Note that output parameters were passed to .aspx page
		///</remarks>
		public override void OnUpdate()
		{   
			// Update, AddNew and Delete follow the same rule: commit and publish the result only
			// when the exception list is empty.
			UID02802AE entity =_UID02802AM.Update(_UID02802AV.Entity);

	        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + entity.DATA_STATUS_CODE);
	        foreach (LogisticException ex in entity.Exceptions)
	        {
	                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx);
	        }
	        ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + entity.Exceptions.Count);
			if (entity.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02802AV.Entity = entity;
                _UID02802AV.ZZVIEW_STATUS_CODE = _UID02802AV.ZZEventStatus;
                _UID02802AV.ZZVIEW_STAGEU_CODE = _UID02802AV.ZZEventStage;
			} 

			//- pass the outcome 
                        _UID02802AV.Exceptions = entity.Exceptions;
		} //-- End of Update_SaveData --


		/// <pseudocode>
		/// ==========================================
		/// START TRANSACTION
		///     IF CheckExceptions IS EMPTY THEN
		///         COMMIT and show the added entity
		///     ELSE
		///         DISPLAY the error message on webpage
		///     END IF
		/// END TRANSACTION
		/// ===========================================
		///</pseudocode>
		/// <remarks>
		///   Note that output parameters were passed to .aspx page
		///</remarks>
		public override void OnAddNew()
		{   
			UID02802AE entity = _UID02802AM.AddNew(_UID02802AV.Entity);

	        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + entity.DATA_STATUS_CODE);
	        foreach (LogisticException ex in entity.Exceptions)
	        {
	                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx);
	        }
	        ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + entity.Exceptions.Count);

			if (entity.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				_UID02802AV.Entity = entity;
                _UID02802AV.ZZVIEW_STATUS_CODE = _UID02802AV.ZZEventStatus;
                _UID02802AV.ZZVIEW_STAGEU_CODE = _UID02802AV.ZZEventStage;
			} 

			//- pass the outcome 
                        _UID02802AV.Exceptions = entity.Exceptions;
		} //-- End of Insert_SaveData --


		/// <pseudocode>
		/// ==========================================
		/// START TRANSACTION
		///     IF CheckExceptions IS EMPTY THEN
		///         =============================
		///         => DO WebPage_Load:Retrieve
		///     ELSE
		///         DISPLAY the error message on webpage
		///     END IF
		/// END TRANSACTION
		/// ===========================================
		///</pseudocode>
		/// <remarks>
		///   Note that output parameters were passed to .aspx page
		///</remarks>
		public override void OnDelete()
		{
			UID02802AE entity = _UID02802AM.Delete(_UID02802AV.Entity);

			if (entity.Exceptions.Count == 0)
			{
				base.Trans.Commit();
				// After the commit the page reloads with the "NEXT" code, so it shows the record
				// after the deleted one instead of a row that no longer exists.
				this.OnRetrieve("NEXT");
                _UID02802AV.ZZVIEW_STATUS_CODE = _UID02802AV.ZZEventStatus;
                _UID02802AV.ZZVIEW_STAGEU_CODE = _UID02802AV.ZZEventStage;
	        }

                        _UID02802AV.Exceptions = entity.Exceptions;
		}  //-- End of Delete_RemoveData --


		/// <remarks>
		///   This defined event is used to call user custom methods.
		///</remarks>
		public override void OnUserDef(String cAction_Code, String cDefined_Code)
		{
			// Unlike the other handlers, this path never calls Commit, so whatever the model does
			// is left to how Process closes the transaction.
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;
			// The model gets the status the page is showing now, before this event changes it.
			_XEventArgs.STATUS_CODE = _UID02802AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02802A";
			
			UID02802AE entity = _UID02802AM.UserDefine(_XEventArgs, _UID02802AV.Entity);

			if (entity.Exceptions.Count == 0)
			{
				_UID02802AV.Entity = entity;
                _UID02802AV.ZZVIEW_STATUS_CODE = _UID02802AV.ZZEventStatus;
                _UID02802AV.ZZVIEW_STAGEU_CODE = _UID02802AV.ZZEventStage;
				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}

                        _UID02802AV.Exceptions = entity.Exceptions;
		} 

		
		/// <remarks>
		///   MAIN which obtains inputs from control interface and called method which
		///   processed and validated objects, and it also catches any execution errors.
		///</remarks>
		public override void Process()
	 	{
	 		// The connection is opened per request. The model must be given the same Trans before
	 		// base.Process dispatches to an On* handler, because the handlers commit through
	 		// base.Trans.
	 		try
	 		{			
	 			/* STREAM CLASS OBJECT -----------------*/
				base.Trans = new StreamContext(DbName);
				base.Trans.Writeable = true;
				_UID02802AM.Trans  = base.Trans;
				
				// ZZLiveBlock must be copied before Initialize so the model can use it there.
				_UID02802AM.ZZLiveBlock   = _UID02802AV.ZZLiveBlock;
				_UID02802AM.Initialize();	    	
				base.Process();
				/* STREAM CLASS OBJECT -----------------*/		


				ZZTrace.Debug(ZFILE_NAME, "Process");
				
	 		}
	 		catch(LogisticException ex)
            {                
                /* -- add the business logistic checker or model ------- */
                _UID02802AV.Exceptions.Add(ex);

                // Business exceptions are added to the view as they are; any other exception is
                // added below as a SystemError, so the page does not show a failure as success.
                ZZTrace.Error(ZFILE_NAME, ex);
                // A failing rollback is caught so it cannot replace the first error or skip the
                // finally block.
                try {
                    base.Trans.RollBack();
                } catch(Exception ex1) {
                    ZZTrace.Error(ZFILE_NAME, ex1);
                }
            }
            catch (Exception ex)
            {
                _UID02802AV.Exceptions.Add(new LogisticException("UID02802A", "SystemError", ex.Message));
                ZZTrace.Error(ZFILE_NAME, ex);

				try {
	                base.Trans.RollBack();
				} catch (Exception) {
					;
				}
            }
	 		finally
	 		{
                // The transaction is closed whether the handler committed or not. If the
                // StreamContext constructor threw, there is none to close.
                if (base.Trans != null)
                {
                    base.Trans.Close();
                }

                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
		}  //-- End of Process --
		
		/// <remarks>
		///   Override this method to initialize user defined view controls. 
		///</remarks>
		public override void OnInit(HttpContext objHttpContext)
		{       	
			// The view must be initialised first, because the database name, event arguments,
			// status and logon id below are all read from it.
			_UID02802AV.OnInit(objHttpContext);

			/* CalmeRel Enterprise System Data -------------------- */
			base.DbName = _UID02802AV.DbName;
			// The base class needs the event arguments and view status before it dispatches in
			// Process.
			base.ZZEventArgs=_UID02802AV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = _UID02802AV.ZZVIEW_STATUS_CODE;
			_UID02802AM.ZZLOGON_ID=_UID02802AV.ZZLOGON_ID;

			// setValue runs last, after the base and the model have their inputs.
			_UID02802AV.setValue();
		}
		
		
		/// <remarks>
		///   Note that links the control interface to bussiness object.
		///</remarks>
		public override void Render(HtmlTextWriter objTextWriter)
		{
            // Values are moved from the entity onto the controls before the view writes its
            // markup.
            _UID02802AV.getValue();

			_UID02802AV.Render(objTextWriter);
		}
	}
}
