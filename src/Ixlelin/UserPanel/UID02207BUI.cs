/*
 * Drives the UID02207B panel by moving data between the view object _UID02207BV and the business
 * object _UID02207BM. OnInit first copies the database name, event arguments, status and logon id
 * from the view. Process then opens a writable StreamContext, hands it to the business object and
 * initializes it before calling base.Process, and it closes the context in its finally block. Each
 * data handler sends the view's entity to one business method. When the returned entity has no
 * exceptions, the handler commits where it uses the transaction and publishes the entity and the
 * event status and stage to the view. Every handler copies the returned exceptions to the view.
 * Render pulls values with getValue and then renders the view.
 */
using System;
using System.Data.SqlClient;

using System.Web;
using System.Web.UI;
using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel
{
    public class UID02207BUI : Ixlelin.Framework.Business.BaseAction
    {
        /// <summary>
        /// Used as the tag on every trace call. Process also uses it as the first argument of the
        /// LogisticException it builds for unexpected errors.
        /// </summary>
        const string ZFILE_NAME = "UID02207BC";
        const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// A single instance kept for the object's life. OnRetrieve and OnUserDef set UDEF_CODE on
        /// it, and any other fields set earlier stay in place for later business calls.
        /// </summary>
        XEventArgs _XEventArgs = new XEventArgs();
        UID02207BM _UID02207BM = new UID02207BM() ;
        WebLookup objWebLookup = new  Ixlelin.Framework.UI.WebLookup();
        WebOption objWebOption =  new Ixlelin.Framework.UI.WebOption();
        WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        ZZCaptions _Captions = new ZZCaptions();

        UID02207BV _UID02207BV = new UID02207BV();
        
        
        //====================================================================

        public UID02207BUI()
         {
        }

        /// <summary>
        /// cDefined_Code picks how the query arguments are prepared. LOOKUP fills lookup data and
        /// column, PICKUP sets APM_DT from the event options, and ACTIVETAB restores saved panel
        /// state. Any other code, such as the "NEXT" that OnDelete passes, goes straight to
        /// retrieval.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code) 
        {
            _XEventArgs.UDEF_CODE  = cDefined_Code ;
            UID02207BE oEntity  = _UID02207BV.Entity;

            if (cDefined_Code  == "LOOKUP")
            {
                // There are three cases. An empty option sends column "APM_DT".
                // "ZZLOOKUP_ANY_COLUMN" sends a list of six APMDTLM columns. Any other value is
                // sent unchanged as the column name.
                if (  _UID02207BV.ZZWebOption != ""  )
                {
                    if (  _UID02207BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN"  )
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02207BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02207BV.ZZWebOption;
                        // Saving the lookup text and column under panel "UID02207B" is what lets
                        // the ACTIVETAB branch restore them later.
                        _UID02207BV.ZZPanels["UID02207B", "lookup"] = _UID02207BV.ZZLookup;
                        _UID02207BV.ZZPanels["UID02207B", "column"] = _UID02207BV.ZZWebOption;
                    }
                    else
                    {
                        // Each name gets a leading ';', so the result starts with a separator:
                        // ";APMDTLM.APM_NO;APMDTLM.APM_DT;...;APMDTLM.APM_RMKS".
                        string LOOKUP_COLUMN_NAME = "";
			     		LOOKUP_COLUMN_NAME  += ";APMDTLM.APM_NO" ;
						LOOKUP_COLUMN_NAME  += ";APMDTLM.APM_DT" ;
						LOOKUP_COLUMN_NAME  += ";APMDTLM.CCY_CODE" ;
						LOOKUP_COLUMN_NAME  += ";APMDTLM.ACC_CODE" ;
						LOOKUP_COLUMN_NAME  += ";APMDTLM.SIGN_CODE" ;
						LOOKUP_COLUMN_NAME  += ";APMDTLM.APM_RMKS" ;
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02207BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = LOOKUP_COLUMN_NAME;
                        _UID02207BV.ZZPanels["UID02207B", "lookup"] = _UID02207BV.ZZLookup;
                        // The panel stores the marker, not the expanded list. After ACTIVETAB
                        // restores the marker, the next LOOKUP rebuilds the list.
                        _UID02207BV.ZZPanels["UID02207B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
				{
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02207BV.ZZLookup;
	                _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "APM_DT" ;
                    _UID02207BV.ZZPanels["UID02207B", "lookup"] = _UID02207BV.ZZLookup;
                    // ZZWebOption is empty in this branch, so the panel stores an empty column
                    // even though "APM_DT" was sent.
                    _UID02207BV.ZZPanels["UID02207B", "column"] = _UID02207BV.ZZWebOption;
                }
            }
            else  if (cDefined_Code  == "PICKUP") 
            {
                // ZZEventOpts is split into '|'-separated key=value pairs with Base64 decoding on.
                // Only the APM_DT pair is read, which is the key that the entity's PK_DATA writes.
                Spliter oParams = new Spliter(_UID02207BV.ZZEventOpts);
                oParams.Separator = '|';
                oParams.Separatorb = '=';
                oParams.DecodeBase64 = true;
                oParams.Split();
                oEntity.APM_DT = oParams["APM_DT"];

            }
            else  if (cDefined_Code  == "ACTIVETAB") 
            {
                // Restores the lookup, column and stage that earlier LOOKUP events saved under
                // "UID02207B". It also restores the view status list for the cells panel.
                _UID02207BV.ZZLookup = _UID02207BV.ZZPanels["UID02207B", "lookup"];
                _UID02207BV.ZZWebOption = _UID02207BV.ZZPanels["UID02207B", "column"];
                _UID02207BV.ZZEventStage = _UID02207BV.ZZPanels["UID02207B", "stage"];                                     
                oWebWxfPanel.VIEW_STATUS = _UID02207BV.ZZPanels.getVContexts("UID02207B", "view_status");
 				oEntity.APM_NO = _UID02207BV.ZZPanels["UID02207A", "XAPM_NO"];
            }

            // This runs after every branch, so retrieval always receives the APM_NO held for panel
            // UID02207A.
            oEntity.APM_NO = _UID02207BV.ZZPanels["UID02207A", "XAPM_NO"];
            
				ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
				// The result is used only if its DATA_STATUS_CODE is "Verified". A new entity
				// starts as "Unproven".
				UID02207BE oUID02207BE = _UID02207BM.Retrieves(_XEventArgs, oEntity);
				ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02207BE.DATA_STATUS_CODE);

            foreach (LogisticException oEX in oUID02207BE.Exceptions)
						ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oEX.Name + " - " + oEX.Logistic + " - " + oEX.Refx );
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02207BE.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, oUID02207BE.APM_DT );
            
            if (cDefined_Code  == "LOOKUP")
            {
                if (oUID02207BE.DATA_STATUS_CODE  == "Verified")
                {
                    _UID02207BV.Entity = oUID02207BE;
		         _UID02207BV.ZZVIEW_STATUS_CODE = _UID02207BV.ZZEventStatus; 
                    _UID02207BV.ZZVIEW_STAGEU_CODE = _UID02207BV.ZZEventStage; 
                }
            }
            else
            {
                if (oUID02207BE.DATA_STATUS_CODE  == "Verified")
                {
                    _UID02207BV.Entity = oUID02207BE;
		         _UID02207BV.ZZVIEW_STATUS_CODE = _UID02207BV.ZZEventStatus; 
                    _UID02207BV.ZZVIEW_STAGEU_CODE = _UID02207BV.ZZEventStage; 
                }
            }

            _UID02207BV.Exceptions = oUID02207BE.Exceptions;           
        }

        /// <summary>
        /// Unlike the other write handlers, this one sends the view's entity to Default without
        /// tracing the result.
        /// </summary>
        public override   void OnDefault()
        {
            UID02207BE oUID02207BE = _UID02207BM.Default(_UID02207BV.Entity);

            if (oUID02207BE.Exceptions.Count  == 0)
            {
                // The commit comes before the view is updated, so the view only shows an entity
                // whose work has been committed.
                base.Trans.Commit();
                _UID02207BV.Entity = oUID02207BE;
		        _UID02207BV.ZZVIEW_STATUS_CODE = _UID02207BV.ZZEventStatus; 
                _UID02207BV.ZZVIEW_STAGEU_CODE = _UID02207BV.ZZEventStage; 
            }
            _UID02207BV.Exceptions = oUID02207BE.Exceptions;           
        }


    /// <summary>
    /// Update, AddNew and Default follow one pattern: trace the result, then commit and publish
    /// only when no exceptions came back.
    /// </summary>
    public override   void OnUpdate()
        {
            UID02207BE oUID02207BE = _UID02207BM.Update(_UID02207BV.Entity);
				ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02207BE.DATA_STATUS_CODE);

            foreach (LogisticException oEX in oUID02207BE.Exceptions)
						ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oEX.Name + " - " + oEX.Logistic + " - " + oEX.Refx );
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02207BE.Exceptions.Count);

            if (oUID02207BE.Exceptions.Count  == 0)
            {
                base.Trans.Commit();
                _UID02207BV.Entity = oUID02207BE;
		        _UID02207BV.ZZVIEW_STATUS_CODE = _UID02207BV.ZZEventStatus; 
                _UID02207BV.ZZVIEW_STAGEU_CODE = _UID02207BV.ZZEventStage; 
            }
            _UID02207BV.Exceptions = oUID02207BE.Exceptions;           
        }


    public override   void OnAddNew()
        {
				UID02207BE oUID02207BE = _UID02207BM.AddNew(_UID02207BV.Entity);
				ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02207BE.DATA_STATUS_CODE);

            foreach (LogisticException oEX in oUID02207BE.Exceptions)
						ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oEX.Name + " - " + oEX.Logistic + " - " + oEX.Refx );
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02207BE.Exceptions.Count);

            if (oUID02207BE.Exceptions.Count  == 0)
            {
                base.Trans.Commit();
                _UID02207BV.Entity = oUID02207BE;
		        _UID02207BV.ZZVIEW_STATUS_CODE = _UID02207BV.ZZEventStatus; 
                _UID02207BV.ZZVIEW_STAGEU_CODE = _UID02207BV.ZZEventStage; 
            }
            _UID02207BV.Exceptions = oUID02207BE.Exceptions;          
        }
 

    /// <summary>
    /// After a clean delete, this commits and then calls OnRetrieve("NEXT"). That call does none of
    /// the event-specific steps and retrieves using the UID02207A APM_NO. The view's entity changes
    /// only if that retrieval is "Verified".
    /// </summary>
    public override   void OnDelete()
        {
            UID02207BE oUID02207BE = _UID02207BM.Delete(_UID02207BV.Entity);
            if (oUID02207BE.Exceptions.Count  == 0)
            {
                base.Trans.Commit();
                OnRetrieve("NEXT");              
           
		        _UID02207BV.ZZVIEW_STATUS_CODE = _UID02207BV.ZZEventStatus; 
                _UID02207BV.ZZVIEW_STAGEU_CODE = _UID02207BV.ZZEventStage; 
            }
            // This replaces any exceptions that the follow-up retrieval put on the view, so the
            // view shows the delete's exceptions.
            _UID02207BV.Exceptions = oUID02207BE.Exceptions;           
        }
 
    /// <summary>
    /// Fills the shared event arguments with the action, the code, the current view status and the
    /// fixed sender "UID02207B". It never commits, even when the result is clean.
    /// </summary>
    public override   void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02207BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02207B";

            UID02207BE oUID02207BE = _UID02207BM.UserDefine(_XEventArgs, _UID02207BV.Entity);
            if (oUID02207BE.Exceptions.Count  == 0)
            {
                _UID02207BV.Entity = oUID02207BE;
		        _UID02207BV.ZZVIEW_STATUS_CODE = _UID02207BV.ZZEventStatus; 
                _UID02207BV.ZZVIEW_STAGEU_CODE = _UID02207BV.ZZEventStage; 
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code );
            }
            _UID02207BV.Exceptions = oUID02207BE.Exceptions;           
        }


        /// <summary>
        /// The order matters. The handlers' Commit calls use base.Trans, so the context has to
        /// exist, be writable and be passed to the business object, along with ZZLiveBlock and
        /// Initialize, before base.Process runs.
        /// </summary>
        public override void Process()
        {
            try
            {

                base.Trans = new StreamContext(base.DbName);
                base.Trans.Writeable = true;
 
                _UID02207BM.Trans = base.Trans;
                _UID02207BM.ZZLiveBlock = _UID02207BV.ZZLiveBlock;
                _UID02207BM.Initialize();

                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException ex)
            {
                // A LogisticException is shown to the user as it is. Any other exception is
                // wrapped with ZFILE_NAME and its message in the next catch.
                _UID02207BV.Exceptions.Add(ex);
                ZZTrace.Error(ZFILE_NAME, ex);
                // Rollback errors are logged and not rethrown, so control still reaches the
                // finally block that closes the context.
                try
                {
                    // Rollback the transaction.
                    base.Trans.RollBack();
                }
                catch (Exception rollEx)
                {
                    ZZTrace.Error(ZFILE_NAME, rollEx);
                }
            }
            catch (Exception ex)
            {
                _UID02207BV.Exceptions.Add(new LogisticException(ZFILE_NAME, ex.Message, ""));
                ZZTrace.Error(ZFILE_NAME, ex);
                // This rollback is attempted the same way, but any error it throws is dropped
                // without a trace.
                try
                {
                    // Rollback the transaction.
                    base.Trans.RollBack();
                }
                catch
                {
                }
            }
            finally
            {
                 // Runs on success and failure alike, so the context opened at the start of
                 // Process is closed after every request.
                 base.Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        
         
        }

     

        

    /// <summary>
    /// The view must be initialized first, because every value copied here is read from it.
    /// setValue runs last, after the business object has its logon id.
    /// </summary>
    public override  void OnInit(System.Web.HttpContext objHttpContext) {
        _UID02207BV.OnInit(objHttpContext);
        this.DbName = _UID02207BV.DbName;    
        this.ZZEventArgs = _UID02207BV.ZZEventArgs;
		this.ZZVIEW_STATUS_CODE = _UID02207BV.ZZVIEW_STATUS_CODE;
        _UID02207BM.ZZLOGON_ID = _UID02207BV.ZZLOGON_ID;
        _UID02207BV.setValue();
    }


    /// <summary>
    /// getValue runs before Render so the view pulls its values before it writes the HTML.
    /// </summary>
    public override void Render(HtmlTextWriter objTextWriter)
    {
        _UID02207BV.getValue(); 
        _UID02207BV.Render( objTextWriter);
     }
    }
} 
