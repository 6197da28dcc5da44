/*
 * Keeps header rows of the VQTHDTM table: it fills defaults, checks input against master tables,
 * reads and pages through rows, lists query results, and adds, updates or deletes rows. Initialize
 * hands the shared Trans, ZZLiveBlock and logon id to the helper objects, so it has to run before
 * the other methods. Those methods use the helpers for their checks: AddNew and Update first call
 * Verify, which gathers LogisticException entries on the entity and stops the write if any exist.
 * The lookup fields and the TABLE_NAME of _DataPermission are shared. Each lookup replaces them,
 * so no value carries over between steps except TABLE_NAME, which stays at whatever table was set
 * last. Search builds a Wxf grid from the query QID02802A. Retrieves picks a single header row by
 * an action code (FIRST, NEXT, LOOKUP and others) and copies it, plus the vendor name, into the
 * entity.
 */
using System; 
using System.Collections.Generic; 
using Dot.StreamObject;
using Ixlelin.Entity; 
using Ixlelin.Framework;

namespace Ixlelin.UserPanel
{    
    /// <summary>
    /// Ixlelin Framework 1.0
    /// </summary>
    public class UID02802AM : Ixlelin.Framework.Business.BLogic
    {
        #region Ixlelin Declare Constant
        /// <summary>
        /// Passed as the source tag to every ZZTrace.Debug call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02802AM";
        private const string IXLELIN_EDITION = "MIN";
        #endregion

        #region Ixlelin Declare StreamObject
        /// <summary>
        /// Lookup state shared by Verify, Default, Retrieves, AddNew, Update and Delete; every
        /// lookup assigns a new retrieve before use, so earlier values are only overwritten, never
        /// read again.
        /// </summary>
        CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Holds the rows of the latest master-table lookup; each check reads only element 0 and
        /// only after testing Count.
        /// </summary>
        List<EntityObject> objEntityContainer;
        /// <summary>
        /// Condition of the current retrieve; it is both filled with the key test and handed to
        /// _DataPermission, so the permission filter and key test end up on the same retrieve.
        /// </summary>
        Condition objCondition;
        #endregion

        #region Ixlelin Declare Class
        /// <summary>
        /// Supplies field defaults for Default; it gets its UID_CODE in the constructor and its
        /// Trans and logon id in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Shared permission helper whose TABLE_NAME is changed before each lookup, so the table
        /// named when AccessCondition, UpdateCondition or DataAccessRight is called decides which
        /// rules apply.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Checks screen-level rights (ACCESS, ADDNEW, UPDATE, DELETE) for the code UID02802A at
        /// the start of each public action.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Reads user settings; Retrieves uses it for the ZZOrderByAsc setting that decides the
        /// sort direction.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Formats the audit dates ZADD_DATE and ZCHG_DATE into strings for the entity.
        /// </summary>
        private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();
        #endregion
        /// <summary>
        /// Sets UID_CODE on the defaults helper here, so that it is already in place before
        /// Initialize or Default runs.
        /// </summary>
        public UID02802AM()
        {
            objDefault.UID_CODE = "UID02802A";
        }

        #region Initialize
        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            //
            // Instancies Class object
            //
            objDefault.ZZLiveBlock = ZZLiveBlock;
            // Initialize only copies values; the framework must already have set Trans,
            // ZZLiveBlock and ZZLOGON_ID on this object, or the helpers receive whatever those
            // members hold at that moment.
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;

            _Convert.ZZLiveBlock = base.ZZLiveBlock;
            _Convert.Trans = base.Trans;

            _DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DataPermission.Trans = base.Trans;
            // Starts with the header table VQTHDTM; later lookups switch TABLE_NAME to master
            // tables, and AddNew sets it back to VQTHDTM before it reads the access values again.
            _DataPermission.TABLE_NAME = "VQTHDTM";
            _DataPermission.ZZLOGON_ID = base.ZZLOGON_ID;
            // Works out the access rights for VQTHDTM; AddNew calls this again and then reads the
            // results from ACCESS_AUTH.
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DocsPermission.Trans = base.Trans;

            // The settings helper gets only the logon id and Trans, which is all Retrieves needs
            // from it for getBoolean.
            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
        }
        #endregion
        
        #region Verify
        /// <summary>
        /// Verify
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02802AE Verify(UID02802AE _Entity)
        {
            // Begin: VQT_NO ...

            _Entity.VQT_NO = _Entity.VQT_NO.Trim();
            
            // End:Declaration Area

            //
            //
            // if NullOrEmpty ODTP_CODE
            //
            if (Util.IsNullOrEmpty(_Entity.ODTP_CODE)) { _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", "")); } 
            //
            // if NullOrEmpty COMP_CODE
            //
            if (Util.IsNullOrEmpty(_Entity.COMP_CODE)) { _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", "")); } 
            //
            // if NullOrEmpty BUYER_CODE
            //
            if (Util.IsNullOrEmpty(_Entity.BUYER_CODE)) { _Entity.Exceptions.Add(new LogisticException("BUYER_CODE", "DataMiss", "")); } 
            //
            // if NullOrEmpty VEN_CODE
            //
            if (Util.IsNullOrEmpty(_Entity.VEN_CODE)) { _Entity.Exceptions.Add(new LogisticException("VEN_CODE", "DataMiss", "")); } 
            //
            // if NullOrEmpty VEN_TERM
            //
            if (Util.IsNullOrEmpty(_Entity.VEN_TERM)) { _Entity.Exceptions.Add(new LogisticException("VEN_TERM", "DataMiss", "")); } 
            //
            // if NullOrEmpty VQT_REQ_DATE
            //
            if (Util.IsNullOrEmpty(_Entity.VQT_REQ_DATE)) { _Entity.Exceptions.Add(new LogisticException("VQT_REQ_DATE", "DataMiss", "")); } 
            //
            // if NullOrEmpty CCY_CODE
            //
            if (Util.IsNullOrEmpty(_Entity.CCY_CODE)) { _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataMiss", "")); } 
            //
            // if NullOrEmpty XCHG_RATE
            //
            if (Util.IsNullOrEmpty(_Entity.XCHG_RATE)) { _Entity.Exceptions.Add(new LogisticException("XCHG_RATE", "DataMiss", "")); } 
            //
            // If Not NullOrEmpty ODTP_CODE
            //
            if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                //
                // Verify ODTP_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
                // Only one matching row is needed to prove the code exists, so the retrieve is
                // capped at one.
                objRetrieveEntity.Top = 1;

                // The condition comes from the new retrieve, so the key test below and the
                // permission filter both apply to this query only.
                objCondition = objRetrieveEntity.NewCondition();
                // Compares against the value as entered; apart from the earlier Trim of VQT_NO, no
                // other field is trimmed in Verify, so leading or trailing spaces are part of the
                // lookup value.
                objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);

                // TABLE_NAME is set before AccessCondition so the permission rules of the master
                // table, not of VQTHDTM, are added; a row the user may not see counts as not
                // found.
                _DataPermission.TABLE_NAME = "ZUODTPTM";
                _DataPermission.AccessCondition(objCondition);

                // An empty result gives DataNotFd with the entered code as its value, so the
                // caller can report the bad value.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // A returned row whose Verified flag is false also gives DataNotFd, so both cases
                // look the same to the caller.
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- ODTP_CODE:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                }
                else
                {
                    // ---------------------------------------- ODTP_CODE:Data Found
                    ZUODTPTMEntity objEntity = (ZUODTPTMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                        
                    }
                }
            }
            //
            // If Not NullOrEmpty COMP_CODE
            //
            if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                //
                // Verify COMP_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
                // Same pattern as the ODTP_CODE check, for COMP_CODE against ZNCOMPTM. The checks
                // do not depend on each other, so every bad field is reported in one pass.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                // When the row is found and Verified, COMP_CODE is replaced with the stored value
                // from ZNCOMPTM.
                objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);

                // Switching TABLE_NAME changes the shared helper's state; after Verify it is left
                // at the table of the last lookup that ran.
                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);

                // Any error here is added to the list; Verify goes on to the next field instead of
                // returning.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- COMP_CODE:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                }
                else
                {
                    // ---------------------------------------- COMP_CODE:Data Found
                    ZNCOMPTMEntity objEntity = (ZNCOMPTMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.COMP_CODE = objEntity.COMP_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                        
                    }
                }
            }
            //
            // If Not NullOrEmpty BUYER_CODE
            //
            if (!Util.IsNullOrEmpty(_Entity.BUYER_CODE))
            {
                //
                // Verify BUYER_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(BUYERTMEntity));
                // BUYER_CODE is checked against BUYERTM with the same single-row,
                // permission-filtered lookup.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                // Both the missing-row case and the unverified-row case add the same DataNotFd
                // entry under BUYER_CODE.
                objCondition.Equals("BUYER_CODE", _Entity.BUYER_CODE);

                _DataPermission.TABLE_NAME = "BUYERTM";
                _DataPermission.AccessCondition(objCondition);

                // When the row is found and Verified, BUYER_CODE takes the stored value from the
                // row.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- BUYER_CODE:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("BUYER_CODE", "DataNotFd", _Entity.BUYER_CODE));
                }
                else
                {
                    // ---------------------------------------- BUYER_CODE:Data Found
                    BUYERTMEntity objEntity = (BUYERTMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.BUYER_CODE = objEntity.BUYER_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("BUYER_CODE", "DataNotFd", _Entity.BUYER_CODE));
                        
                    }
                }
            }
            //
            // If Not NullOrEmpty VEN_CODE
            //
            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                //
                // Verify VEN_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                // VEN_CODE is checked against VENRTBM; Retrieves, AddNew and Update use this same
                // table to fill VEN_NAME01.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                // Matched on VEN_CODE alone, with no other filter besides the permission rules
                // added below.
                objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);

                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);

                // A found, Verified row replaces VEN_CODE; VEN_NAME01 is not set here, only in the
                // later refresh steps.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- VEN_CODE:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("VEN_CODE", "DataNotFd", _Entity.VEN_CODE));
                }
                else
                {
                    // ---------------------------------------- VEN_CODE:Data Found
                    VENRTBMEntity objEntity = (VENRTBMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.VEN_CODE = objEntity.VEN_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("VEN_CODE", "DataNotFd", _Entity.VEN_CODE));
                        
                    }
                }
            }
            //
            // If Not NullOrEmpty VEN_TERM
            //
            if (!Util.IsNullOrEmpty(_Entity.VEN_TERM))
            {
                //
                // Verify VEN_TERM Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
                // VEN_TERM has no column of its own name in the master table; it is checked
                // against the PMT_CODE column of PMTCDTM.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                // Example: VEN_TERM "30D" looks for a PMTCDTM row with PMT_CODE "30D"; any error
                // is still reported under the name VEN_TERM.
                objCondition.Equals("PMT_CODE", _Entity.VEN_TERM);

                _DataPermission.TABLE_NAME = "PMTCDTM";
                _DataPermission.AccessCondition(objCondition);

                // When found and Verified, VEN_TERM is overwritten with the row's PMT_CODE.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- VEN_TERM:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("VEN_TERM", "DataNotFd", _Entity.VEN_TERM));
                }
                else
                {
                    // ---------------------------------------- VEN_TERM:Data Found
                    PMTCDTMEntity objEntity = (PMTCDTMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.VEN_TERM = objEntity.PMT_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("VEN_TERM", "DataNotFd", _Entity.VEN_TERM));
                        
                    }
                }
            }
            //
            // If Not NullOrEmpty CCY_CODE
            //
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                //
                // Verify CCY_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                // CCY_CODE is checked against CCYRTBM; Default uses the same table to fill
                // XCHG_RATE, but Verify copies only the code back.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                // Only the code is tested; the exchange rate supplied on the entity is checked
                // just for being present, not against this row.
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);

                // Missing and unverified rows both give DataNotFd with the entered CCY_CODE.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- CCY_CODE:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                }
                else
                {
                    // ---------------------------------------- CCY_CODE:Data Found
                    CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.CCY_CODE = objEntity.CCY_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                        
                    }
                }
            }
            //
            // If Not NullOrEmpty PTERM_CODE
            //
            if (!Util.IsNullOrEmpty(_Entity.PTERM_CODE))
            {
                //
                // Verify PTERM_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(PTERMTMEntity));
                // PTERM_CODE is not a required field: this check runs only when a value is given,
                // and an empty PTERM_CODE gets no error.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                // A given value must still exist in PTERMTM and be Verified, or DataNotFd is
                // added.
                objCondition.Equals("PTERM_CODE", _Entity.PTERM_CODE);

                _DataPermission.TABLE_NAME = "PTERMTM";
                _DataPermission.AccessCondition(objCondition);

                // When found and Verified, PTERM_CODE is replaced by the stored value.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- PTERM_CODE:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
                }
                else
                {
                    // ---------------------------------------- PTERM_CODE:Data Found
                    PTERMTMEntity objEntity = (PTERMTMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.PTERM_CODE = objEntity.PTERM_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
                        
                    }
                }
            }
            //
            // If Not NullOrEmpty SVIA_CODE
            //
            if (!Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                //
                // Verify SVIA_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(SVIATBMEntity));
                // SVIA_CODE is also optional: it is checked against SVIATBM only when filled in.
                // Since this is the last lookup, Verify leaves TABLE_NAME at SVIATBM whenever
                // SVIA_CODE is filled in.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                // The pattern is the same as the other lookups: a single row, permission-filtered,
                // with DataNotFd when missing or unverified.
                objCondition.Equals("SVIA_CODE", _Entity.SVIA_CODE);

                _DataPermission.TABLE_NAME = "SVIATBM";
                _DataPermission.AccessCondition(objCondition);

                // When found and Verified, SVIA_CODE takes the stored value.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    // ---------------------------------------- SVIA_CODE:Data Not Found
                    // Exceptions
                    _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                }
                else
                {
                    // ---------------------------------------- SVIA_CODE:Data Found
                    SVIATBMEntity objEntity = (SVIATBMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                    }
                    else //(OPTIONAL)
                    {
                        // Exceptions
                        _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                        
                    }
                }
            }
            // Verify Update
            // ---------------------------------------- 
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                // This local hides the field of the same name. It runs for every action code
                // except ADDNEW, so Update reaches it but AddNew does not.
                CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(VQTHDTMEntity));
                // Unlike the master lookups, this read of the header gets no permission condition
                // and no Top limit.
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VQT_NO", _Entity.VQT_NO);

                // Reads the header row with the (trimmed) VQT_NO of the entity.
                EntityObject objEntity = (EntityObject)Trans.RetrieveEntity(objRetrieveEntity);
                if (objEntity != null)
                {
                    VQTHDTMEntity order = (VQTHDTMEntity)objEntity;
                    // A header whose ODTP_STATUS is "A" cannot go further: this throws instead of
                    // adding to Exceptions, so the caller gets an exception and no list of errors.
                    if (order.ODTP_STATUS == "A") { throw new LogisticException("VQT_NO", "Posted", _Entity.VQT_NO); }
                }
                else
                {
                    // A missing header also throws. The DataMiss and DataNotFd entries gathered
                    // above are then not returned to the caller.
                    throw new LogisticException("VQT_NO", "DataNotFd", _Entity.VQT_NO);
                }
                
            }
            // End:Verify

            return _Entity;
        }
        #endregion

        #region Verify
        /// <summary>
        /// Verify
        /// </summary>
        /// <param name="_Entitys"></param>
        /// <returns></returns>
        public List<UID02802AE> Verify(List<UID02802AE> _Entitys)
        {
            // Builds a new list, but Verify returns the same instance it was given, so the result
            // holds the caller's own objects in the same order.
            List<UID02802AE> _Entity = new List<UID02802AE>();
            foreach (UID02802AE _WEntity in _Entitys)
            {
                // An exception thrown by Verify for one item stops the loop, and entities after it
                // are not checked.
                _Entity.Add(Verify(_WEntity));
            }
            // An empty input list gives an empty result.
            return _Entity;
        }
        #endregion

        #region Default
        /// <summary>
        /// Default
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02802AE Default(UID02802AE _Entity)
        {
            // Each field is passed to getDefault along with its current value, and whatever comes
            // back is stored; how the current value affects the result depends on ZZDefault.
            _Entity.VQT_NO = objDefault.getDefault("VQT_NO", _Entity.VQT_NO);
            _Entity.ODTP_XREV = objDefault.getDefault("ODTP_XREV", _Entity.ODTP_XREV);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            // The code fields get defaults before the currency lookup below, so a defaulted
            // CCY_CODE is already in place when that lookup runs.
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.BUYER_CODE = objDefault.getDefault("BUYER_CODE", _Entity.BUYER_CODE);
            _Entity.VEN_CODE = objDefault.getDefault("VEN_CODE", _Entity.VEN_CODE);
            _Entity.VEN_NAME01 = objDefault.getDefault("VEN_NAME01", _Entity.VEN_NAME01);
            _Entity.VEN_TERM = objDefault.getDefault("VEN_TERM", _Entity.VEN_TERM);
            _Entity.VQT_REQ_DATE = objDefault.getDefault("VQT_REQ_DATE", _Entity.VQT_REQ_DATE);
            _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
            _Entity.PTERM_CODE = objDefault.getDefault("PTERM_CODE", _Entity.PTERM_CODE);
            _Entity.EXPIRY_DATE = objDefault.getDefault("EXPIRY_DATE", _Entity.EXPIRY_DATE);
            // XCHG_RATE is defaulted here, but the currency lookup further down can overwrite it.
            _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
            _Entity.SVIA_CODE = objDefault.getDefault("SVIA_CODE", _Entity.SVIA_CODE);
            // After the remarks field, every field that Verify checks has had a default applied.
            _Entity.VQT_ODTP_RMKS = objDefault.getDefault("VQT_ODTP_RMKS", _Entity.VQT_ODTP_RMKS);
            //
            // If Not NullOrEmpty CCY_CODE
            //
            ZZTrace.Debug(ZFILE_NAME,"_Entity.CCY_CODE=" + _Entity.CCY_CODE);
            // The currency lookup runs only when CCY_CODE is filled in after defaulting; when
            // empty, XCHG_RATE keeps the value from getDefault.
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                //
                // Verify CCY_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                // As in Verify, one row from CCYRTBM, filtered by the permission rules for that
                // table.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);

                // Unlike Verify, a missing or unverified currency adds no exception here; the
                // entity just keeps its values.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"CCYRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    // ---------------------------------------- CCY_CODE:Data Found
                    CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.CCY_CODE = objEntity.CCY_CODE;
                        // The exchange rate stored for the currency replaces both the input and
                        // the default. Example: CCY_CODE "USD" with a Verified row holding rate
                        // 7.8 sets XCHG_RATE to 7.8, whatever was there before.
                        _Entity.XCHG_RATE = objEntity.XCHG_RATE;
                    }
                    else //(OPTIONAL)
                    {
                        
                    }
                }
                else
                {
                    //do nothing for default.
                }
            }
            // Returns the same instance it was given, with its fields filled in place.
            return _Entity;
        }
        #endregion

        #region Default
        /// <summary>
        /// Default
        /// </summary>
        /// <param name="_Entitys"></param>
        /// <returns></returns>
        public List<UID02802AE> Default(List<UID02802AE> _Entitys)
        {
            // Same shape as the list form of Verify: a new list holding the same entity objects in
            // input order.
            List<UID02802AE> _Entity = new List<UID02802AE>();
            foreach (UID02802AE _WEntity in _Entitys)
            {
                // Each entity runs its own currency lookup, so a list of n entities with a
                // currency set makes n queries.
                _Entity.Add(Default(_WEntity));
            }
            // An empty input list gives an empty result.
            return _Entity;
        }
        #endregion

        #region Search
        /// <summary>
        /// Lists rows for a grid: it checks the ACCESS right, runs the configured query with up to
        /// three extra filters from the event data, and returns the rows as a Wxf on the entity.
        /// </summary>
        public UID02802AE Search(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02802AE _Entity)
		{
			// 0.Verify User Authority
            if (!_DocsPermission.AccessRight("UID02802A", ZZLOGON_ID, "ACCESS"))
            {
                // Without the ACCESS right, the entity comes back with NotAccessRight and no Wxf
                // attached.
                _Entity.Exceptions.Add(new LogisticException("UID02802A", "NotAccessRight", ""));
                return _Entity;
            }

            // Process QID02802A
            ZZSQLStatement objSQLStatement = new ZZSQLStatement();
            // The statement helper loads the query definition QID02802A for screen UID02802A.
            objSQLStatement.Trans = Trans;

            objSQLStatement.UID_CODE = "UID02802A";
            objSQLStatement.ZZLiveBlock = ZZLiveBlock;
            // Restrict is one above the requested Top, while queryRows.Top below gets Top itself.
            // Example: Top 50 sets Restrict 51 and queryRows.Top 50.
            objSQLStatement.Restrict = objEventArgs.Top + 1;
            objSQLStatement.Process("QID02802A");

            // QLite
            ZZQLite objQuery = objSQLStatement.oZZQLite;
            // The where clauses come from event data keys T1/V1, T2/V2 and T3/V3, in pairs; all
            // three pairs are read on every call.
            objQuery.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objQuery.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objQuery.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);

             // Make builds the final SQL text from the query definition and the where clauses
             // added above; it must come before SQLStatement is read.
             objQuery.Make();

            QueryRows queryRows = new QueryRows(Trans);
            queryRows.CommandText = objQuery.SQLStatement;
            queryRows.Top = objEventArgs.Top;
            // Opens the row reader; it is closed only after the fill loop, on the normal path.
            queryRows.Open();

            // Wxf
            Wxf objWxf = new Wxf();

            // The Wxf columns are declared in AttributeMappings order, between XDeclareStart and
            // XDeclareFinal, before any row is added.
            objWxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objQuery.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMapping);
            }
            objWxf.XDeclareFinal();

            // ZZCOLUMN
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            // The column helper is asked about each mapped column to find out whether it is part
            // of the primary key.
            objZZCOLUMN.Trans = Trans;

            // Fill Attribute Values
            int i;
            // Holds the key text for the current row; it is reset to empty at the start of each
            // row.
            string PK_DATA;
            object objObject;
            // Each query row becomes one Wxf row: AddNew opens it, the values are set, and Update
            // stores it.
            while (!queryRows.EOF)
            {
                PK_DATA = "";
                objWxf.AddNew();
                // Column i of the reader is paired with the i-th mapping, so the query's column
                // order must match the order of AttributeMappings.
                i = 0;
                foreach (AttributeMapping objAttributeMapping in objQuery.AttributeMappings)
                {
                    objObject = queryRows[i];
                    objWxf[objAttributeMapping.Name] = objObject;

                    // ZZCOLUMN ZZ_DATA_ACCESS_RIGHT
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        // Key parts are joined with "|", and each part is encoded as a whole.
                        // Example: key columns VQT_NO and COMP_CODE give
                        // Base64Encoder("VQT_NO=<value>") + "|" +
                        // Base64Encoder("COMP_CODE=<value>").
                        if (PK_DATA != ""){ PK_DATA += "|"; }
                        // The value is joined to the text with +, so a null value adds nothing
                        // after "=".
                        PK_DATA += Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objObject);
                    }
                    i += 1;
                }
                // A row with no key columns gets an empty PK_DATA.
                objWxf.PK_DATA = PK_DATA;
                objWxf.Update();
                queryRows.MoveNext();
            }
            // The filled Wxf replaces any Wxf already on the entity.
            queryRows.Close();
            _Entity.Wxf = objWxf;

            return _Entity;
        }
        #endregion

        #region Retrieves (Browse and Header)
        /// <summary>
        /// Loads a single header row chosen by objEventArgs.UDEF_CODE, for the browse and header
        /// views, and on success marks the entity Verified.
        /// </summary>
        public UID02802AE Retrieves(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02802AE _Entity)
        {
            // 0.Verify User Authority
            if (!_DocsPermission.AccessRight("UID02802A", ZZLOGON_ID, "ACCESS"))
            {
                // Needs the same ACCESS right as Search; without it the entity comes back
                // unchanged apart from the NotAccessRight entry.
                _Entity.Exceptions.Add(new LogisticException("UID02802A", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02802AE> UIDEntitys = new List<UID02802AE>();            
            // This local hides the field; the vendor lookup further down uses it too.
            CriteriaRetrieve objRetrieveEntity;
            bool UZSETTING;
            string LOOKUP_COLUMN_NAME;
            string LOOKUP_DATA;

            objRetrieveEntity = new CriteriaRetrieve(typeof(VQTHDTMEntity));
            // The retrieve may return up to Top rows, but only the first row is used below.
            objRetrieveEntity.Top = objEventArgs.Top;
            objCondition = objRetrieveEntity.NewCondition();
            // UZSETTING is true for ascending VQT_NO order; it is read from the ZZOrderByAsc
            // setting, with "YES" passed as the second argument.
            UZSETTING = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    // FIRST sorts in the configured direction and takes the top row, without any
                    // condition.
                    objRetrieveEntity.OrderBy("VQT_NO", UZSETTING);
                    break;
                case "LAST":
                    // LAST uses the opposite direction, so the top row is the last one in
                    // configured order.
                    objRetrieveEntity.OrderBy("VQT_NO", (UZSETTING == false));
                    break;
                case "NEXT":
                    // NEXT starts after P_DATA when it is given, and otherwise after the current
                    // VQT_NO. Example, ascending, VQT_NO "Q0005" and P_DATA empty: condition
                    // VQT_NO > "Q0005", sorted ascending, so the row right after it comes first.
                    if (_Entity.P_DATA == "")
                    {
                        if (UZSETTING)
                        {
                            objCondition.GreaterThan("VQT_NO", _Entity.VQT_NO);
                        }
                        else
                        {
                            objCondition.LessThan("VQT_NO", _Entity.VQT_NO);
                        }
                    }
                    else
                    {
                        // With descending order the test becomes less-than, so the next row in
                        // display order is still the first one returned.
                        if (UZSETTING)
                        {
                            objCondition.GreaterThan("VQT_NO", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("VQT_NO", _Entity.P_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("VQT_NO", UZSETTING);
                    break;
                case "PREV":
                    // PREV uses only VQT_NO and sorts in reverse, so the nearest earlier key comes
                    // first. Example, ascending, "Q0005": VQT_NO < "Q0005", sorted descending, so
                    // the row just before it comes first.
                    if (UZSETTING)
                    {
                        objCondition.LessThan("VQT_NO", _Entity.VQT_NO);
                    }
                    else
                    {
                        objCondition.GreaterThan("VQT_NO", _Entity.VQT_NO);
                    }
                    objRetrieveEntity.OrderBy("VQT_NO", (UZSETTING == false));
                    break;
                case "CANCEL":
                	// CANCEL adds no filter and returns the first row in configured order.
                	objRetrieveEntity.OrderBy("VQT_NO", UZSETTING);
                    break;
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    // LOOKUP gets the column list and the search value from the event data.
                    LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
                   	
                   	// Split column names on ";"
                   	LOOKUP_COLUMN_NAME = LOOKUP_COLUMN_NAME + ";";
                   	// A ";" is added before splitting, so the split always ends with an empty
                   	// piece. Example: "A;B" becomes "A;B;", which splits into "A", "B" and "", and
                   	// every piece, the empty one too, is passed to Expression with the same value.
                   	foreach(string zLOOKUP_COLUMN_NAME in LOOKUP_COLUMN_NAME.Split(';')){
                        // The test counts all event data entries, not the number of columns. With
                        // more than one entry each column gets its own sub-condition; otherwise
                        // the expressions go straight onto the main condition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objCondition2 = objCondition.NewCondition();
                            objCondition2.Expression(zLOOKUP_COLUMN_NAME, LOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(zLOOKUP_COLUMN_NAME, LOOKUP_DATA);
                        }
                   	}
                    // Lookup results are sorted in the configured direction, and only the first is
                    // shown.
                    objRetrieveEntity.OrderBy("VQT_NO", UZSETTING);
                    break;
                case "ACTIVETAB":
                    // ACTIVETAB and the default case filter on the current VQT_NO when it is
                    // non-empty; with an empty VQT_NO they return the first row in configured
                    // order.
                    if (_Entity.VQT_NO != ""){ objCondition.Equals("VQT_NO", _Entity.VQT_NO); }
                	objRetrieveEntity.OrderBy("VQT_NO", UZSETTING);
                    break;
                default: // UIDBtnRetrieveClick
                    // The default case, marked as the retrieve button, works exactly like
                    // ACTIVETAB.
                    if (_Entity.VQT_NO != ""){ objCondition.Equals("VQT_NO", _Entity.VQT_NO); }
                	objRetrieveEntity.OrderBy("VQT_NO", UZSETTING);
                    break;
            }

            // The permission filter is added after the navigation condition, so both apply to the
            // retrieve below.
            _DataPermission.AccessCondition(objCondition);
            // The typed overload returns VQTHDTMEntity rows directly, with no casting.
            List<VQTHDTMEntity> objHeaderContainer = Trans.RetrieveEntitys<VQTHDTMEntity>(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objHeaderContainer.Count);
            // With no rows, NEXT reports DataEOF and returns without changing any field, so the
            // screen can keep the current record.
            if ((objHeaderContainer.Count == 0) && (objEventArgs.UDEF_CODE == "NEXT"))
            {
                _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if ((objHeaderContainer.Count == 0) && (objEventArgs.UDEF_CODE == "PREV"))
            {
                // With no rows, PREV reports DataBOF in the same way.
                _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if ((objHeaderContainer.Count == 0) && ((objEventArgs.UDEF_CODE == "FIRST") || (objEventArgs.UDEF_CODE == "LAST")))
            {
                // An empty FIRST or LAST means there is no accessible row at all, which is
                // reported as DataBlank.
                _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if ((objHeaderContainer.Count == 0) && (objEventArgs.UDEF_CODE == "LOOKUP"))
            {
            }
            else if ((objHeaderContainer.Count == 0) && (objEventArgs.UDEF_CODE == "ACTIVETAB"))
            {
            }
            else if (objHeaderContainer.Count == 0){
            	// Of the other actions with no rows, only CANCEL marks the entity Verified. An
            	// empty LOOKUP, ACTIVETAB or default search returns the entity with no exception
            	// and no status change.
            	if (objEventArgs.UDEF_CODE == "CANCEL")
				{
					//Panel
					_Entity.DATA_STATUS_CODE = "Verified";
				}
            }
            else
            {
                // Only the first row is used, even when Top lets the retrieve return more.
                VQTHDTMEntity objEntity = objHeaderContainer[0];

                // IXLELIN_DEBUG_LOG is reached through the type, and nothing here switches it back
                // off.
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                
                // Data Obtain
                _Entity.VQT_NO = objEntity.VQT_NO;
                // The stored fields replace the entity's fields one by one; VEN_NAME01 is not a
                // copied field and is filled by the vendor lookup below.
                _Entity.ODTP_XREV = objEntity.ODTP_XREV;
                _Entity.ODTP_STATUS = objEntity.ODTP_STATUS;
                _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                _Entity.COMP_CODE = objEntity.COMP_CODE;
                _Entity.BUYER_CODE = objEntity.BUYER_CODE;
                _Entity.VEN_CODE = objEntity.VEN_CODE;
                _Entity.VEN_TERM = objEntity.VEN_TERM;
                _Entity.VQT_REQ_DATE = objEntity.VQT_REQ_DATE;
                _Entity.CCY_CODE = objEntity.CCY_CODE;
                _Entity.PTERM_CODE = objEntity.PTERM_CODE;
                _Entity.EXPIRY_DATE = objEntity.EXPIRY_DATE;
                _Entity.XCHG_RATE = objEntity.XCHG_RATE;
                _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                _Entity.VQT_ODTP_RMKS = objEntity.VQT_ODTP_RMKS;
                // Audit dates go through _Convert and turn into strings; the user ids are copied
                // as they are.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                // The six security codes are copied into the U-prefixed entity fields so the
                // caller can see them.
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

                //
                // If Not NullOrEmpty VEN_CODE
                //
                ZZTrace.Debug(ZFILE_NAME,"_Entity.VEN_CODE=" + _Entity.VEN_CODE);
                // The vendor name is looked up only when the row has a VEN_CODE. If the vendor row
                // is missing or unverified, VEN_NAME01 keeps its previous value.
                if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
                {
                    //
                    // Verify VEN_CODE Infermation
                    //
                    // ---------------------------------------- 
                    objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                    // Same single-row, permission-filtered VENRTBM lookup as in Verify, but with
                    // no exceptions.
                    objRetrieveEntity.Top = 1;
    
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
    
                    // This sets the shared TABLE_NAME to VENRTBM, and it stays that way after
                    // Retrieves returns.
                    _DataPermission.TABLE_NAME = "VENRTBM";
                    _DataPermission.AccessCondition(objCondition);
    
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME,"VENRTBM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        // ---------------------------------------- VEN_CODE:Data Found
                        VENRTBMEntity objEntity2 = (VENRTBMEntity)objEntityContainer[0];
    
                        //objEntity.Verified = true ==> (VERIFIED)
                        if (objEntity2.Verified)
                        {
                            // Update Entity
                            _Entity.VEN_CODE = objEntity2.VEN_CODE;
                            // VEN_NAME01 is copied from the vendor row together with VEN_CODE.
                            _Entity.VEN_NAME01 = objEntity2.VEN_NAME01;
                        }
                        else //(OPTIONAL)
                        {
                            
                        }
                    }
                    else
                    {
                        //do nothing for default.
                    }
                } 

                // Verified is set whenever a header row was loaded, whatever the result of the
                // vendor lookup.
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }
        #endregion

        #region AddNew
        /// <summary>
        /// AddNew
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02802AE AddNew(UID02802AE _Entity)
        {
            // 0.Verify User Authority
            if (!_DocsPermission.AccessRight("UID02802A", ZZLOGON_ID, "ADDNEW"))
            {
                // Without the ADDNEW right nothing is checked or saved.
                _Entity.Exceptions.Add(new LogisticException("UID02802A", "NotAddnewRight", ""));
                return _Entity;
            }
            //
            // Set Action to ADDNEW
            //
            _Entity.ATVT_CODE = "ADDNEW";
            //
            // Verify Document
            //
            _Entity = Verify(_Entity);
            // Any entry from Verify, or one already on the entity, stops the insert before a
            // number is taken.
            if (_Entity.Exceptions.Count > 0) { return _Entity; }

            //VQT_NO ...
            VQTHDTMEntity objVQTHDTM = new VQTHDTMEntity();

            // The new number is made from the verified COMP_CODE and ODTP_CODE, with class "VQ",
            // so this step has to come after Verify.
            ZZHDKeyLib keyLib = new ZZHDKeyLib();
            keyLib.Trans = Trans;
            keyLib.COMP_CODE = _Entity.COMP_CODE;
            keyLib.ODTP_CODE = _Entity.ODTP_CODE;
            keyLib.ODTP_CLASS_CODE = "VQ";
            keyLib.Process();
            // The generated ORD_NO replaces any VQT_NO the caller sent.
            _Entity.VQT_NO = keyLib.ORD_NO;

            objVQTHDTM.VQT_NO = _Entity.VQT_NO;
            // Reads by the key already set on objVQTHDTM and then checks its Verified flag; a
            // Verified row means the number is already taken.
            Trans.RetrieveEntity(objVQTHDTM);
            if (objVQTHDTM.Verified)
            {
                // A duplicate number gives DataExist and saves nothing.
                _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataExist", _Entity.VQT_NO));
                return _Entity;
            }
            // --------- Begin: VQTHDTM.ZADD_DATE ---------
            objVQTHDTM.ZADD_DATE = System.DateTime.Now;
            // --------- End: VQTHDTM.ZADD_DATE ---------
            // --------- Begin: VQTHDTM.ZADD_USER ---------
            objVQTHDTM.ZADD_USER = ZZLOGON_ID;
            // --------- End: VQTHDTM.ZADD_USER ---------
            // --------- Begin: VQTHDTM.ZSECURITY_CODE1, ZSECURITY_CODE2, ZSECURITY_CODE3, ZSECURITY_CODE4, ZSECURITY_CODE5, ZSECURITY_CODE6 ---------
            // ZZDataPermission
            _DataPermission.TABLE_NAME = "VQTHDTM";
            // TABLE_NAME is set back to VQTHDTM because Verify left it on a master table; the
            // rights are then worked out again so ACCESS_AUTH matches the header table.
            _DataPermission.DataAccessRight();

            // The new row gets the user's security codes and SECURITY_RIGHT from ACCESS_AUTH.
            objVQTHDTM.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objVQTHDTM.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objVQTHDTM.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objVQTHDTM.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objVQTHDTM.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objVQTHDTM.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objVQTHDTM.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            // ZCHG_DATE and ZCHG_USER are never set on a new object, so the entity gets whatever
            // the fresh object holds.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objVQTHDTM.ZADD_DATE);
            _Entity.UZADD_USER = objVQTHDTM.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objVQTHDTM.ZCHG_DATE);
            _Entity.UZCHG_USER = objVQTHDTM.ZCHG_USER;		
 			// The security codes are copied back into the entity before saving, so the caller sees
 			// the values about to be stored.
 			_Entity.USECURITY_CODE1 = objVQTHDTM.ZSECURITY_CODE1;
 			_Entity.USECURITY_CODE2 = objVQTHDTM.ZSECURITY_CODE2;
 			_Entity.USECURITY_CODE3 = objVQTHDTM.ZSECURITY_CODE3;
 			_Entity.USECURITY_CODE4 = objVQTHDTM.ZSECURITY_CODE4;
 			_Entity.USECURITY_CODE5 = objVQTHDTM.ZSECURITY_CODE5;
 			_Entity.USECURITY_CODE6 = objVQTHDTM.ZSECURITY_CODE6;
            // --------- End: VQTHDTM.ZSECURITY_CODE1, ZSECURITY_CODE2, ZSECURITY_CODE3, ZSECURITY_CODE4, ZSECURITY_CODE5, ZSECURITY_CODE6 ---------

            // 1.Attributes ...
            objVQTHDTM.VQT_NO = _Entity.VQT_NO;
            // The entity's fields are copied in, including an ODTP_STATUS that is overwritten two
            // lines below.
            objVQTHDTM.ODTP_XREV = _Entity.ODTP_XREV;
            objVQTHDTM.ODTP_STATUS = _Entity.ODTP_STATUS;
            objVQTHDTM.ODTP_CODE = _Entity.ODTP_CODE;
            objVQTHDTM.COMP_CODE = _Entity.COMP_CODE;
            objVQTHDTM.BUYER_CODE = _Entity.BUYER_CODE;
            objVQTHDTM.VEN_CODE = _Entity.VEN_CODE;
            objVQTHDTM.VEN_TERM = _Entity.VEN_TERM;
            objVQTHDTM.VQT_REQ_DATE = _Entity.VQT_REQ_DATE;
            objVQTHDTM.CCY_CODE = _Entity.CCY_CODE;
            objVQTHDTM.PTERM_CODE = _Entity.PTERM_CODE;
            objVQTHDTM.EXPIRY_DATE = _Entity.EXPIRY_DATE;
            objVQTHDTM.XCHG_RATE = _Entity.XCHG_RATE;
            objVQTHDTM.SVIA_CODE = _Entity.SVIA_CODE;
            objVQTHDTM.VQT_ODTP_RMKS = _Entity.VQT_ODTP_RMKS;
            // Every new header starts as "Draft", whatever status the caller sent; the entity is
            // set too, so the caller sees it.
            _Entity.ODTP_STATUS = "Draft";
            objVQTHDTM.ODTP_STATUS = _Entity.ODTP_STATUS;

            // The save comes before the vendor name lookup, so VEN_NAME01 is not part of the
            // stored row.
            Trans.SaveChanges(objVQTHDTM);
            ZZTrace.Debug(ZFILE_NAME,"_Entity.VEN_CODE=" + _Entity.VEN_CODE);
            // After saving, VEN_NAME01 is filled from VENRTBM for the response; a missing vendor
            // row leaves it as it was.
            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                //
                // Verify VEN_CODE Infermation
                //
                // ---------------------------------------- 
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                // Same single-row, permission-filtered vendor lookup as in Retrieves.
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);

                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"VENRTBM" + objEntityContainer.Count);
                // A found but unverified vendor row also leaves the entity unchanged.
                if (objEntityContainer.Count > 0)
                {
                    // ---------------------------------------- VEN_CODE:Data Found
                    VENRTBMEntity objEntity = (VENRTBMEntity)objEntityContainer[0];

                    //objEntity.Verified = true ==> (VERIFIED)
                    if (objEntity.Verified)
                    {
                        // Update Entity
                        _Entity.VEN_CODE = objEntity.VEN_CODE;
                        // Only the response entity is updated; the saved header is not touched
                        // again.
                        _Entity.VEN_NAME01 = objEntity.VEN_NAME01;
                    }
                    else //(OPTIONAL)
                    {
                        
                    }
                }
                else
                {
                    //do nothing for default.
                }
            }
            // Verified marks a header that was saved.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }
        #endregion

        #region Update
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02802AE Update(UID02802AE _Entity)
        {
            // 0.Verify User Authority
            if (!_DocsPermission.AccessRight("UID02802A", ZZLOGON_ID, "UPDATE"))
            {
                // Without the UPDATE right nothing is checked or changed.
                _Entity.Exceptions.Add(new LogisticException("UID02802A", "NotUpdateRight", ""));
                return _Entity;
            }
            //
            // Set Action to UPDATE
            //
            _Entity.ATVT_CODE = "UPDATE";
            // Verify Input Parameter
            if (_Entity.VQT_NO == "") { _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataMiss", "")); }
            //
            // Verify Document
            //
            _Entity = Verify(_Entity);
            // Any gathered entry, including DataMiss from the empty-number test, stops the update.
            if (_Entity.Exceptions.Count > 0) { return _Entity; }

            //VQT_NO ...
            objRetrieveEntity = new CriteriaRetrieve(typeof(VQTHDTMEntity));
            // The key test and the update permission rules are put on the same condition before
            // the row is read.
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("VQT_NO", _Entity.VQT_NO);
			
			// ZZDataPermission
			_DataPermission.TABLE_NAME = "VQTHDTM";
			// UpdateCondition is used instead of AccessCondition, so editing can have different
			// rules than reading.
			_DataPermission.UpdateCondition(objCondition);
			
            // A null result and an unverified row both give DataNotFd with an empty value.
            EntityObject objEntity = (EntityObject)Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
                VQTHDTMEntity objVQTHDTM = (VQTHDTMEntity)objEntity;

                if (objVQTHDTM.Verified)
                {
                    // --------- Begin: VQTHDTM.ZCHG_DATE ---------
                    objVQTHDTM.ZCHG_DATE = System.DateTime.Now;
                    // --------- End: VQTHDTM.ZCHG_DATE ---------
                    // --------- Begin: VQTHDTM.ZCHG_USER ---------
                    objVQTHDTM.ZCHG_USER = ZZLOGON_ID;
                    // --------- End: VQTHDTM.ZCHG_USER ---------
                    objVQTHDTM.VQT_NO = _Entity.VQT_NO;
                    // All editable fields, ODTP_STATUS included, take the caller's values; unlike
                    // AddNew, no status is forced.
                    objVQTHDTM.ODTP_XREV = _Entity.ODTP_XREV;
                    objVQTHDTM.ODTP_STATUS = _Entity.ODTP_STATUS;
                    objVQTHDTM.ODTP_CODE = _Entity.ODTP_CODE;
                    objVQTHDTM.COMP_CODE = _Entity.COMP_CODE;
                    objVQTHDTM.BUYER_CODE = _Entity.BUYER_CODE;
                    objVQTHDTM.VEN_CODE = _Entity.VEN_CODE;
                    objVQTHDTM.VEN_TERM = _Entity.VEN_TERM;
                    // ZADD_DATE, ZADD_USER and the security codes are not assigned here, so they
                    // keep their stored values.
                    objVQTHDTM.VQT_REQ_DATE = _Entity.VQT_REQ_DATE;
                    objVQTHDTM.CCY_CODE = _Entity.CCY_CODE;
                    objVQTHDTM.PTERM_CODE = _Entity.PTERM_CODE;
                    objVQTHDTM.EXPIRY_DATE = _Entity.EXPIRY_DATE;
                    objVQTHDTM.XCHG_RATE = _Entity.XCHG_RATE;
                    objVQTHDTM.SVIA_CODE = _Entity.SVIA_CODE;
                    objVQTHDTM.VQT_ODTP_RMKS = _Entity.VQT_ODTP_RMKS;
                    // The row is saved before VEN_NAME01 is refreshed, so the vendor name never
                    // reaches the stored header.
                    Trans.SaveChanges(objVQTHDTM);
                    ZZTrace.Debug(ZFILE_NAME,"_Entity.VEN_CODE=" + _Entity.VEN_CODE);
                    if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
                    {
                        //
                        // Verify VEN_CODE Infermation
                        //
                        // ---------------------------------------- 
                        objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                        // Same single-row vendor lookup, filtered by VENRTBM permissions, to fill
                        // VEN_NAME01 for the response.
                        objRetrieveEntity.Top = 1;
        
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
        
                        _DataPermission.TABLE_NAME = "VENRTBM";
                        _DataPermission.AccessCondition(objCondition);
        
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME,"VENRTBM" + objEntityContainer.Count);
                        // When the vendor row is missing or unverified, VEN_NAME01 keeps the value
                        // the caller sent.
                        if (objEntityContainer.Count > 0)
                        {
                            // ---------------------------------------- VEN_CODE:Data Found
                            VENRTBMEntity objEntity2 = (VENRTBMEntity)objEntityContainer[0];
        
                            //objEntity.Verified = true ==> (VERIFIED)
                            if (objEntity2.Verified)
                            {
                                // Update Entity
                                _Entity.VEN_CODE = objEntity2.VEN_CODE;
                                // VEN_NAME01 is copied from the vendor master only when that row
                                // is Verified.
                                _Entity.VEN_NAME01 = objEntity2.VEN_NAME01;
                            }
                            else //(OPTIONAL)
                            {
                                
                            }
                        }
                        else
                        {
                            //do nothing for default.
                        }
                    }
						// The audit fields come from the saved object: the insert values as
						// stored, and the change date and user just set.
						_Entity.UZADD_DATE = _Convert.ToDateTimeString(objVQTHDTM.ZADD_DATE);
						_Entity.UZADD_USER = objVQTHDTM.ZADD_USER;
						_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objVQTHDTM.ZCHG_DATE);
						_Entity.UZCHG_USER = objVQTHDTM.ZCHG_USER;		
            			// The security codes are the stored ones, since Update leaves them as they
            			// were.
            			_Entity.USECURITY_CODE1 = objVQTHDTM.ZSECURITY_CODE1;
            			_Entity.USECURITY_CODE2 = objVQTHDTM.ZSECURITY_CODE2;
            			_Entity.USECURITY_CODE3 = objVQTHDTM.ZSECURITY_CODE3;
            			_Entity.USECURITY_CODE4 = objVQTHDTM.ZSECURITY_CODE4;
            			_Entity.USECURITY_CODE5 = objVQTHDTM.ZSECURITY_CODE5;
            			_Entity.USECURITY_CODE6 = objVQTHDTM.ZSECURITY_CODE6;
                    // Verified is set only on the path where the save happened.
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    // A row read but not Verified counts as missing, just like a null result.
                    _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataNotFd", ""));
                }
            }
            else {_Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataNotFd", ""));}

            return _Entity;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02802AE Delete(UID02802AE _Entity)
        {
            // 0.Verify User Authority
            if (!_DocsPermission.AccessRight("UID02802A", ZZLOGON_ID, "DELETE"))
            {
                // Without the DELETE right nothing is read or deleted.
                _Entity.Exceptions.Add(new LogisticException("UID02802A", "NotDeleteRight", ""));
                return _Entity;
            }
            //
            // Set Action to DELETE
            //
            _Entity.ATVT_CODE = "DELETE";
            // Delete does not call Verify, so VQT_NO is not trimmed; a value with spaces is used
            // exactly as given.
            if (_Entity.VQT_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataMiss", ""));
                // An empty number returns DataMiss before any read.
                return _Entity;
            }
            //VQT_NO ...
            objRetrieveEntity = new CriteriaRetrieve(typeof(VQTHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            // The header is found by exact VQT_NO, with the delete permission rules added to the
            // same condition.
            objCondition.Equals("VQT_NO", _Entity.VQT_NO);
			
			// ZZDataPermission
			_DataPermission.DeleteCondition(objCondition);
			
            // A null or unverified result gives DataNotFd, and nothing is deleted.
            EntityObject objEntity = (EntityObject)Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
                if (objEntity.Verified)
                {
                    // A header with status "A" throws Posted before any delete call, so neither it
                    // nor its detail rows are removed.
                    if (((VQTHDTMEntity)objEntity).ODTP_STATUS == "A") { throw new LogisticException("VQT_NO", "Posted", _Entity.VQT_NO); }
                    // The header is deleted first, and then the dependent rows in VQTDTLM and
                    // VQTMITM that share its VQT_NO.
                    Trans.DeleteEntity(objEntity);

                    // VQTDTL
                    CriteriaRetrieve objRetrieveEntityDTL = new CriteriaRetrieve(typeof(VQTDTLMEntity));
                    // The detail retrieve has no Top limit and no permission condition, so every
                    // row with this VQT_NO is deleted.
                    objCondition = objRetrieveEntityDTL.NewCondition();
                    objCondition.Equals("VQT_NO", _Entity.VQT_NO);
                    // An empty list simply skips the loop.
                    List<EntityObject> objEntityContainerDTL = Trans.RetrieveEntitys(objRetrieveEntityDTL);
                    for (int i = 0; i < objEntityContainerDTL.Count; i++)
                    {
                        Trans.DeleteEntity(objEntityContainerDTL[i]);
                    }

                    // VQTMIT
                    objRetrieveEntityDTL = new CriteriaRetrieve(typeof(VQTMITMEntity));
                    // The same retrieve, reused for VQTMITM, deletes all of its rows with the same
                    // VQT_NO.
                    objCondition = objRetrieveEntityDTL.NewCondition();
                    objCondition.Equals("VQT_NO", _Entity.VQT_NO);
                    objEntityContainerDTL = Trans.RetrieveEntitys(objRetrieveEntityDTL);
                    for (int i = 0; i < objEntityContainerDTL.Count; i++)
                    {
                        Trans.DeleteEntity(objEntityContainerDTL[i]);
                    }
                }
                else
                {
                    // An unverified header returns here right away, with DataNotFd.
                    _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else { _Entity.Exceptions.Add(new LogisticException("VQT_NO", "DataNotFd", "")); }

            // On success the entity comes back without DATA_STATUS_CODE being set.
            return _Entity;
        }
        #endregion

        #region UserDefine
		/// <summary>
		/// UserDefine
		/// </summary>
		/// <param name="cMethod"></param>
		/// <param name="_Entity"></param>
		/// <returns></returns>
        public UID02802AE UserDefine(Ixlelin.Framework.Business.XEventArgs cMethod, UID02802AE _Entity)
        {
            // Hook for screen-specific actions: cMethod is ignored and the entity is returned
            // unchanged.
            return _Entity;
        }
        #endregion
    }
}
