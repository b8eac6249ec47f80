/*
 * Builds and renders a web page that pairs an entry form with a paged, filterable grid over
 * APMDTLM rows. OnInit reads per-request status values, resolves the logon user through the
 * live-block session, and creates one shared StreamContext. It then builds the search options, the
 * fixed form controls, controls for custom-defined fields, the optional audit captions and the
 * grid panel, and registers them all on one Window. setValue and getValue copy values between the
 * controls and the UID02207BE entity in opposite directions. Render builds the toolbar, writes the
 * view status and stage back, filters the grid by the parent panel's APM_NO and the lookup text,
 * and writes the window's HTML. OnInit must run before Render, because Trans, oXForm and the
 * panels are created there.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel {
	/// <summary>
	/// Every control is created as a field here, so setValue and getValue can reach a control's
	/// Text before OnInit runs. Names, captions and layout are given only in OnInit.
	/// </summary>
	public class UID02207BV {
		/// <summary>
		/// Also used as the source tag for the ZZTrace calls in OnInit and Render.
		/// </summary>
		private const string ZFILE_NAME = "UID02207BV";  //<== this View Name for trace ///
		/// <summary>
		/// Passed to the grid panel's ZZIXLELIN_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";

		private XForm oXForm;
		private StreamContext Trans;
		/// <summary>
		/// OnInit replaces this instance with the panels that dbTab creates. getValue writes to it
		/// and Render reads from it, using keys of the form (page UID, name).
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs objXEventArgs = new XEventArgs();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Status values for the request, keyed by string, loaded from the HttpContext in OnInit.
		/// setValue reads "IsPostBack" from it, and Render writes the view status and stage back
		/// before giving it to the window.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
		/// <summary>
		/// The Text of this control is the search value for the grid. It is set through ZZLookup
		/// and read in Render.
		/// </summary>
		private WebLookup _WebLookup = new WebLookup();
		/// <summary>
		/// The Text of this control is the chosen search column, a ';' list of columns, or
		/// "ZZLOOKUP_ANY_COLUMN". It is set through ZZWebOption and read in Render.
		/// </summary>
		private WebOption _WebOption = new WebOption();
		private Window oWindow = new Window();
		private WebBTNS objWebBTNS = new WebBTNS();
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		/// <summary>
		/// This caption and the audit and stage captions below are put on the form only when the
		/// logon user passes the SECURITY_CODE access check in OnInit. getValue fills their text
		/// either way.
		/// </summary>
		private WebCaption objAPMDTLM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objAPMDTLM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objAPMDTLM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objAPMDTLM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objAPMDTLM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objAPMDTLM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objAPMDTLM_UZADD_DATE = new WebCaption();
		private WebCaption objAPMDTLM_UZADD_USER = new WebCaption();
		private WebCaption objAPMDTLM_UZCHG_DATE = new WebCaption();
		private WebCaption objAPMDTLM_UZCHG_USER = new WebCaption();
		private WebCaption objAPMDTLM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objAPMDTLM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Added to the form hidden on every request, whatever the permission check returns.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		private WebCaption objAPMDTLM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Holds the controls built from custom-defined field rows in OnInit, in the order the rows
		/// come back.
		/// </summary>
		private List<AComponent> _ZZCDFComponents = new List<AComponent>();
		/// <summary>
		/// Given to the window as it stands when Render runs, so entries must be added before
		/// Render.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();

		/*** declared KeyFields for Save And Update ***/
		private string _ATVT_CODE = "";
		/// <summary>
		/// OnInit sets this again to the same code. It is used as the UID for captions, tabs, the
		/// form, permissions and the grid.
		/// </summary>
		private string UID_CODE = "UID02207B";
		private string _DbName = "";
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

		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();
		private UID02207BE _UID02207BEntity = new UID02207BE();

		private WebTextBox objAPMDTLM_APM_NO = new WebTextBox();
		private WebDigitBox objAPMDTLM_SERIAL_NO = new WebDigitBox();
		private WebTextBox objAPMDTLM_APM_DT = new WebTextBox();
		private WebTextBox objAPMDTLM_CCY_CODE = new WebTextBox();
		private WebBrowser objAPMDTLM_CCY_CODEBrw = new WebBrowser();
		private WebFloatBox objAPMDTLM_XCHG_RATE = new WebFloatBox();
		private WebTextBox objAPMDTLM_ACC_CODE = new WebTextBox();
		private WebBrowser objAPMDTLM_ACC_CODEBrw = new WebBrowser();
		private WebTextBox objVARIABLE_ACC_NAME01 = new WebTextBox();
		private WebTextBox objAPMDTLM_SIGN_CODE = new WebTextBox();
		private WebFloatBox objAPMDTLM_APM_CCY_AMT = new WebFloatBox();
		private WebFloatBox objAPMDTLM_APM_DET_AMT = new WebFloatBox();
		private WebMemoBox objAPMDTLM_APM_RMKS = new WebMemoBox();
		private WebFloatBox objVARIABLE_APM_DR_AMT = new WebFloatBox();
		private WebFloatBox objVARIABLE_APM_CR_AMT = new WebFloatBox();
		private WebFloatBox objVARIABLE_DIFF_DET_AMT = new WebFloatBox();

		public UID02207BV() {
		}

		/// <summary>
		/// Copies each control's text into the entity, converting it through _Convert to string,
		/// int or decimal to match the entity field.
		/// </summary>
		public void setValue() {
			_UID02207BEntity.APM_NO = _Convert.ToString(objAPMDTLM_APM_NO.Text);
			_UID02207BEntity.SERIAL_NO = _Convert.ToInt(objAPMDTLM_SERIAL_NO.Text);
			_UID02207BEntity.APM_DT = _Convert.ToString(objAPMDTLM_APM_DT.Text);
			// On a first request, when "IsPostBack" is empty, a non-empty "lnk_APMDTLM_APM_DT"
			// request value replaces the date taken from the hidden box. For example, a first load
			// with lnk_APMDTLM_APM_DT=X gives APM_DT = X whatever the box holds. On a postback the
			// box value stays.
			if(_STATUS_DATA["IsPostBack"] == "") {
				if(ZZGeneral.XRequest("lnk_APMDTLM_APM_DT") != "") {
					_UID02207BEntity.APM_DT = ZZGeneral.XRequest("lnk_APMDTLM_APM_DT");
				}
			}
			_UID02207BEntity.CCY_CODE = _Convert.ToString(objAPMDTLM_CCY_CODE.Text);
			_UID02207BEntity.XCHG_RATE = _Convert.ToDecimal(objAPMDTLM_XCHG_RATE.Text);
			_UID02207BEntity.ACC_CODE = _Convert.ToString(objAPMDTLM_ACC_CODE.Text);
			_UID02207BEntity.ACC_NAME01 = _Convert.ToString(objVARIABLE_ACC_NAME01.Text);
			_UID02207BEntity.SIGN_CODE = _Convert.ToString(objAPMDTLM_SIGN_CODE.Text);
			_UID02207BEntity.APM_CCY_AMT = _Convert.ToDecimal(objAPMDTLM_APM_CCY_AMT.Text);
			_UID02207BEntity.APM_DET_AMT = _Convert.ToDecimal(objAPMDTLM_APM_DET_AMT.Text);
			_UID02207BEntity.APM_RMKS = _Convert.ToString(objAPMDTLM_APM_RMKS.Text);
			_UID02207BEntity.APM_DR_AMT = _Convert.ToDecimal(objVARIABLE_APM_DR_AMT.Text);
			_UID02207BEntity.APM_CR_AMT = _Convert.ToDecimal(objVARIABLE_APM_CR_AMT.Text);
			_UID02207BEntity.DIFF_DET_AMT = _Convert.ToDecimal(objVARIABLE_DIFF_DET_AMT.Text);
		}

		/// <summary>
		/// The reverse of setValue: it fills the controls from the entity.
		/// </summary>
		public void getValue() {
			// Publishes the date under key ("UID02207B", "XAPM_DT") on the shared panels. This is
			// the same channel Render uses to read the parent's APM_NO.
			objWebPanels["UID02207B", "XAPM_DT"] = _Convert.ToString(_UID02207BEntity.APM_DT);
			objAPMDTLM_APM_NO.Text = _Convert.ToString(_UID02207BEntity.APM_NO);
			objAPMDTLM_SERIAL_NO.Text = _Convert.ToString(_UID02207BEntity.SERIAL_NO);
			objAPMDTLM_APM_DT.Text = _Convert.ToString(_UID02207BEntity.APM_DT);
			objAPMDTLM_CCY_CODE.Text = _Convert.ToString(_UID02207BEntity.CCY_CODE);
			objAPMDTLM_XCHG_RATE.Text = _Convert.ToString(_UID02207BEntity.XCHG_RATE);
			objAPMDTLM_ACC_CODE.Text = _Convert.ToString(_UID02207BEntity.ACC_CODE);
			objVARIABLE_ACC_NAME01.Text = _Convert.ToString(_UID02207BEntity.ACC_NAME01);
			objAPMDTLM_SIGN_CODE.Text = _Convert.ToString(_UID02207BEntity.SIGN_CODE);
			objAPMDTLM_APM_CCY_AMT.Text = _Convert.ToString(_UID02207BEntity.APM_CCY_AMT);
			objAPMDTLM_APM_DET_AMT.Text = _Convert.ToString(_UID02207BEntity.APM_DET_AMT);
			objAPMDTLM_APM_RMKS.Text = _Convert.ToString(_UID02207BEntity.APM_RMKS);
			objVARIABLE_APM_DR_AMT.Text = _Convert.ToString(_UID02207BEntity.APM_DR_AMT);
			objVARIABLE_APM_CR_AMT.Text = _Convert.ToString(_UID02207BEntity.APM_CR_AMT);
			objVARIABLE_DIFF_DET_AMT.Text = _Convert.ToString(_UID02207BEntity.DIFF_DET_AMT);
			// The security and audit values are assigned as they are, without _Convert.
			objAPMDTLM_USECURITY_CODE1.Text = _UID02207BEntity.USECURITY_CODE1;
			objAPMDTLM_USECURITY_CODE2.Text = _UID02207BEntity.USECURITY_CODE2;
			objAPMDTLM_USECURITY_CODE3.Text = _UID02207BEntity.USECURITY_CODE3;
			objAPMDTLM_USECURITY_CODE4.Text = _UID02207BEntity.USECURITY_CODE4;
			objAPMDTLM_USECURITY_CODE5.Text = _UID02207BEntity.USECURITY_CODE5;
			objAPMDTLM_USECURITY_CODE6.Text = _UID02207BEntity.USECURITY_CODE6;
			objAPMDTLM_USECURITY_RIGHT.Text = _UID02207BEntity.USECURITY_RIGHT.ToString();
			objAPMDTLM_UZADD_DATE.Text = _UID02207BEntity.UZADD_DATE;
			objAPMDTLM_UZADD_USER.Text = _UID02207BEntity.UZADD_USER;
			objAPMDTLM_UZCHG_DATE.Text = _UID02207BEntity.UZCHG_DATE;
			objAPMDTLM_UZCHG_USER.Text = _UID02207BEntity.UZCHG_USER;
		}

		/// <summary>
		/// The order matters here. DbName comes first because Trans is built from it. Trans must
		/// exist before it is handed to _Convert, _DocsPermission, dbTab and the window.
		/// LoadCaption must run before any Caption lookup.
		/// </summary>
		public void OnInit(HttpContext objHttpContext) {
			this.UID_CODE = "UID02207B";
			DbName = ZZGeneral.DbName();
			// The status data has to be loaded from the context before any key below is read.
			_STATUS_DATA.OnInit(objHttpContext);
			// Records this page's UID and grid SQL code in the status data. "QID02207B" is also
			// the grid panel's USQL_CODE.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02207B";
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"]; //<<===== ZZEventArgs  ///
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			// This one StreamContext is shared by every collaborator that OnInit configures and by
			// the toolbars in Render.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			XLiveManagement objLiveManagement = XLiveManagement.getInstance();
			objLiveManagement.DbName= DbName;
			// The logon ID always comes from the live-block session. The language comes from there
			// only when the status data has none.
			ZZLOGON_ID = objLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
			if(LOGON_LANG == "") {
				LOGON_LANG = objLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
			}
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			// Replaces the instance made at field initialisation. It must be given DbName before
			// LoadCaption runs.
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			dbTab objTabs = new dbTab();
			objTabs.UID_CODE = UID_CODE;
			objTabs.Trans = Trans;
			// Create builds the tab panels for this UID. They replace objWebPanels and are handed
			// to the window.
			objTabs.Create();
			objWebPanels = objTabs.Panels;
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			/*** Setting for Show Caption ***/
			ZZSetting objSetting = new ZZSetting();
			objSetting.Trans = Trans;
			_Captions.LoadCaption();
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// The setting defaults to "YES" when absent. When it is on, the any-column choice is
			// added first and the option control's STATUS_CODE and VIEW_STAGEU_CODE become
			// "HIDDEN". Otherwise STATUS_CODE stays "VIEW".
			bool ZZLOOKUP_ANY_COLUMN = objSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES"); // <== YES/NO
			if(ZZLOOKUP_ANY_COLUMN == true) {
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}

			// Option values are "table.column" names. They match the six columns that Render joins
			// for an any-column search.
			_WebOption.Add("APMDTLM.APM_NO", _Captions.Caption(UID_CODE, "lbl_APM_NO"));
			_WebOption.Add("APMDTLM.APM_DT", _Captions.Caption(UID_CODE, "lbl_APM_DT"));
			_WebOption.Add("APMDTLM.CCY_CODE", _Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
			_WebOption.Add("APMDTLM.ACC_CODE", _Captions.Caption(UID_CODE, "lbl_ACC_CODE"));
			_WebOption.Add("APMDTLM.SIGN_CODE", _Captions.Caption(UID_CODE, "lbl_SIGN_CODE"));
			_WebOption.Add("APMDTLM.APM_RMKS", _Captions.Caption(UID_CODE, "lbl_APM_RMKS"));

			/*********** Web Lookup Components ***********/
			_WebLookup.UGET_CODE = "QDD02207B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			this.oWindow.AddLookUp(_WebLookup);

			/*********** XOption Components ***********/
			XOption objXOption = new XOption();
			objXOption.UID_CODE = UID_CODE;
			objXOption.Trans = Trans;
			/*********** XDepend Components ***********/
			XDepend objXDepend = new XDepend();
			objXDepend.UID_CODE = UID_CODE;
			objXDepend.Trans = Trans;

			/**   ZZCDF Components   **/
			ZZCDF objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;

			/*********** XForm Components ***********/
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			objAPMDTLM_APM_NO.Name = "Txt_APMDTLM_APM_NO";
			objAPMDTLM_APM_NO.OnBlurEvents = "";
			objAPMDTLM_APM_NO.Length = 12;
			objAPMDTLM_APM_NO.Height = 0;
			objAPMDTLM_APM_NO.Decimal_Point = 0;
			objAPMDTLM_APM_NO.STATUS_CODE = "";
			objAPMDTLM_APM_NO.Compulsory = true;
			objAPMDTLM_APM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_APM_NO");
			objAPMDTLM_APM_NO.COLSPAN = 1;
			objAPMDTLM_APM_NO.ROWSPAN = 1;
			objAPMDTLM_APM_NO.Index = 102000;
			objAPMDTLM_APM_NO.NEW_LINE = true;
			objAPMDTLM_APM_NO.NEW_CELL = true;
			objAPMDTLM_APM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_APM_NO);
			objAPMDTLM_SERIAL_NO.Name = "Txt_APMDTLM_SERIAL_NO";
			objAPMDTLM_SERIAL_NO.OnBlurEvents = "";
			objAPMDTLM_SERIAL_NO.Length = 10;
			objAPMDTLM_SERIAL_NO.Height = 0;
			objAPMDTLM_SERIAL_NO.Decimal_Point = 0;
			objAPMDTLM_SERIAL_NO.STATUS_CODE = "";
			objAPMDTLM_SERIAL_NO.Compulsory = false;
			objAPMDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE, "lbl_SERIAL_NO");
			objAPMDTLM_SERIAL_NO.COLSPAN = 1;
			objAPMDTLM_SERIAL_NO.ROWSPAN = 1;
			objAPMDTLM_SERIAL_NO.Index = 103000;
			objAPMDTLM_SERIAL_NO.NEW_LINE = false;
			objAPMDTLM_SERIAL_NO.NEW_CELL = true;
			objAPMDTLM_SERIAL_NO.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_SERIAL_NO);
			objAPMDTLM_APM_DT.Name = "Txt_APMDTLM_APM_DT";
			objAPMDTLM_APM_DT.OnBlurEvents = "";
			objAPMDTLM_APM_DT.Length = 12;
			objAPMDTLM_APM_DT.Height = 0;
			objAPMDTLM_APM_DT.Decimal_Point = 0;
			// The date stays hidden, but its value still flows through setValue, getValue and the
			// XAPM_DT panel key.
			objAPMDTLM_APM_DT.STATUS_CODE = "HIDDEN";
			objAPMDTLM_APM_DT.Compulsory = false;
			objAPMDTLM_APM_DT.Caption = _Captions.Caption(UID_CODE, "lbl_APM_DT");
			objAPMDTLM_APM_DT.COLSPAN = 1;
			objAPMDTLM_APM_DT.ROWSPAN = 1;
			objAPMDTLM_APM_DT.Index = 104000;
			objAPMDTLM_APM_DT.NEW_LINE = false;
			objAPMDTLM_APM_DT.NEW_CELL = true;
			objAPMDTLM_APM_DT.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_APM_DT);
			objAPMDTLM_CCY_CODE.Name = "Txt_APMDTLM_CCY_CODE";
			objAPMDTLM_CCY_CODE.OnBlurEvents = "";
			objAPMDTLM_CCY_CODE.Length = 3;
			objAPMDTLM_CCY_CODE.Height = 0;
			objAPMDTLM_CCY_CODE.Decimal_Point = 0;
			objAPMDTLM_CCY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objAPMDTLM_CCY_CODE.Compulsory = true;
			objAPMDTLM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
			objAPMDTLM_CCY_CODE.COLSPAN = 1;
			objAPMDTLM_CCY_CODE.ROWSPAN = 1;
			objAPMDTLM_CCY_CODE.Index = 105000;
			objAPMDTLM_CCY_CODE.NEW_LINE = true;
			objAPMDTLM_CCY_CODE.NEW_CELL = true;
			objAPMDTLM_CCY_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_CCY_CODE);
			// Adds a browse control for the currency code. On blur, RefreshData is called with the
			// browse UGET code, "XREF" and the control's own name.
			objAPMDTLM_CCY_CODE.Browser = objAPMDTLM_CCY_CODEBrw;
			objAPMDTLM_CCY_CODEBrw.UGET_CODE = "UGET0095A";
			objAPMDTLM_CCY_CODEBrw.Data_Viewer = "";
			objAPMDTLM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";
			objAPMDTLM_CCY_CODE.OnBlurEvents = "RefreshData('UGET0095A','XREF','Txt_APMDTLM_CCY_CODE');";
			objAPMDTLM_CCY_CODE.UGET_CODE = "UGET0095A";
			objAPMDTLM_XCHG_RATE.Name = "Txt_APMDTLM_XCHG_RATE";
			objAPMDTLM_XCHG_RATE.OnBlurEvents = "";
			objAPMDTLM_XCHG_RATE.Length = 18;
			objAPMDTLM_XCHG_RATE.Height = 0;
			objAPMDTLM_XCHG_RATE.Decimal_Point = 5;
			objAPMDTLM_XCHG_RATE.STATUS_CODE = "ADDNEW,UPDATE";
			objAPMDTLM_XCHG_RATE.Compulsory = true;
			objAPMDTLM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
			objAPMDTLM_XCHG_RATE.COLSPAN = 1;
			objAPMDTLM_XCHG_RATE.ROWSPAN = 1;
			objAPMDTLM_XCHG_RATE.Index = 106000;
			objAPMDTLM_XCHG_RATE.NEW_LINE = false;
			objAPMDTLM_XCHG_RATE.NEW_CELL = true;
			objAPMDTLM_XCHG_RATE.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_XCHG_RATE);
			objAPMDTLM_ACC_CODE.Name = "Txt_APMDTLM_ACC_CODE";
			objAPMDTLM_ACC_CODE.OnBlurEvents = "";
			objAPMDTLM_ACC_CODE.Length = 18;
			objAPMDTLM_ACC_CODE.Height = 0;
			objAPMDTLM_ACC_CODE.Decimal_Point = 0;
			objAPMDTLM_ACC_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objAPMDTLM_ACC_CODE.Compulsory = true;
			objAPMDTLM_ACC_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ACC_CODE");
			objAPMDTLM_ACC_CODE.COLSPAN = 1;
			objAPMDTLM_ACC_CODE.ROWSPAN = 1;
			objAPMDTLM_ACC_CODE.Index = 107000;
			objAPMDTLM_ACC_CODE.NEW_LINE = true;
			objAPMDTLM_ACC_CODE.NEW_CELL = true;
			objAPMDTLM_ACC_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_ACC_CODE);
			objAPMDTLM_ACC_CODE.Browser = objAPMDTLM_ACC_CODEBrw;
			objAPMDTLM_ACC_CODEBrw.UGET_CODE = "UGET0094A";
			objAPMDTLM_ACC_CODEBrw.Data_Viewer = "";
			objAPMDTLM_ACC_CODEBrw.ACTIVE_FIELD = "ACCDTBM.ACC_CODE";
			objAPMDTLM_ACC_CODE.OnBlurEvents = "RefreshData('UGET0094A','XREF','Txt_APMDTLM_ACC_CODE');";
			// This assignment replaces the one on the line above, so the account code keeps only
			// the 'VIEW' handler.
			objAPMDTLM_ACC_CODE.OnBlurEvents = "RefreshData('UGET0094A','VIEW','Txt_APMDTLM_ACC_CODE');";
			objAPMDTLM_ACC_CODE.UGET_CODE = "UGET0094A";
			objVARIABLE_ACC_NAME01.Name = "Txt_VARIABLE_ACC_NAME01";
			objVARIABLE_ACC_NAME01.OnBlurEvents = "";
			objVARIABLE_ACC_NAME01.Length = 40;
			objVARIABLE_ACC_NAME01.Height = 0;
			objVARIABLE_ACC_NAME01.Decimal_Point = 0;
			objVARIABLE_ACC_NAME01.STATUS_CODE = "";
			objVARIABLE_ACC_NAME01.Compulsory = false;
			objVARIABLE_ACC_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ACC_NAME01");
			objVARIABLE_ACC_NAME01.COLSPAN = 4;
			objVARIABLE_ACC_NAME01.ROWSPAN = 1;
			objVARIABLE_ACC_NAME01.Index = 108000;
			objVARIABLE_ACC_NAME01.NEW_LINE = false;
			objVARIABLE_ACC_NAME01.NEW_CELL = true;
			objVARIABLE_ACC_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ACC_NAME01);
			objAPMDTLM_SIGN_CODE.Name = "Txt_APMDTLM_SIGN_CODE";
			objAPMDTLM_SIGN_CODE.OnBlurEvents = "";
			objAPMDTLM_SIGN_CODE.Length = 2;
			objAPMDTLM_SIGN_CODE.Height = 0;
			objAPMDTLM_SIGN_CODE.Decimal_Point = 0;
			objAPMDTLM_SIGN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objAPMDTLM_SIGN_CODE.Compulsory = true;
			objAPMDTLM_SIGN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_SIGN_CODE");
			objAPMDTLM_SIGN_CODE.COLSPAN = 1;
			objAPMDTLM_SIGN_CODE.ROWSPAN = 1;
			objAPMDTLM_SIGN_CODE.Index = 109000;
			objAPMDTLM_SIGN_CODE.NEW_LINE = true;
			objAPMDTLM_SIGN_CODE.NEW_CELL = true;
			objAPMDTLM_SIGN_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_SIGN_CODE);
			// The sign code has no browse control. Its UGET code is the literal "{D,C}", and that
			// is what its blur handler passes to RefreshData.
			objAPMDTLM_SIGN_CODE.OnBlurEvents = "RefreshData('{D,C}','XREF','Txt_APMDTLM_SIGN_CODE');";
			objAPMDTLM_SIGN_CODE.UGET_CODE = "{D,C}";
			objAPMDTLM_APM_CCY_AMT.Name = "Txt_APMDTLM_APM_CCY_AMT";
			objAPMDTLM_APM_CCY_AMT.OnBlurEvents = "";
			objAPMDTLM_APM_CCY_AMT.Length = 18;
			objAPMDTLM_APM_CCY_AMT.Height = 0;
			objAPMDTLM_APM_CCY_AMT.Decimal_Point = 2;
			objAPMDTLM_APM_CCY_AMT.STATUS_CODE = "ADDNEW,UPDATE";
			objAPMDTLM_APM_CCY_AMT.Compulsory = true;
			objAPMDTLM_APM_CCY_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_APM_CCY_AMT");
			objAPMDTLM_APM_CCY_AMT.COLSPAN = 1;
			objAPMDTLM_APM_CCY_AMT.ROWSPAN = 1;
			objAPMDTLM_APM_CCY_AMT.Index = 110000;
			objAPMDTLM_APM_CCY_AMT.NEW_LINE = false;
			objAPMDTLM_APM_CCY_AMT.NEW_CELL = true;
			objAPMDTLM_APM_CCY_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_APM_CCY_AMT);
			objAPMDTLM_APM_DET_AMT.Name = "Txt_APMDTLM_APM_DET_AMT";
			objAPMDTLM_APM_DET_AMT.OnBlurEvents = "";
			objAPMDTLM_APM_DET_AMT.Length = 18;
			objAPMDTLM_APM_DET_AMT.Height = 0;
			objAPMDTLM_APM_DET_AMT.Decimal_Point = 2;
			objAPMDTLM_APM_DET_AMT.STATUS_CODE = "";
			objAPMDTLM_APM_DET_AMT.Compulsory = false;
			objAPMDTLM_APM_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_APM_DET_AMT");
			objAPMDTLM_APM_DET_AMT.COLSPAN = 1;
			objAPMDTLM_APM_DET_AMT.ROWSPAN = 1;
			objAPMDTLM_APM_DET_AMT.Index = 111000;
			objAPMDTLM_APM_DET_AMT.NEW_LINE = false;
			objAPMDTLM_APM_DET_AMT.NEW_CELL = true;
			objAPMDTLM_APM_DET_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_APM_DET_AMT);
			objAPMDTLM_APM_RMKS.Name = "Txt_APMDTLM_APM_RMKS";
			objAPMDTLM_APM_RMKS.OnBlurEvents = "";
			objAPMDTLM_APM_RMKS.Length = 80;
			objAPMDTLM_APM_RMKS.Height = 0;
			objAPMDTLM_APM_RMKS.Decimal_Point = 0;
			objAPMDTLM_APM_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objAPMDTLM_APM_RMKS.Compulsory = false;
			objAPMDTLM_APM_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_APM_RMKS");
			// The remarks box spans 8 columns, and its Index jumps to 119000.
			objAPMDTLM_APM_RMKS.COLSPAN = 8;
			objAPMDTLM_APM_RMKS.ROWSPAN = 1;
			objAPMDTLM_APM_RMKS.Index = 119000;
			objAPMDTLM_APM_RMKS.NEW_LINE = true;
			objAPMDTLM_APM_RMKS.NEW_CELL = true;
			objAPMDTLM_APM_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objAPMDTLM_APM_RMKS);
			// Three unbound totals (debit, credit and difference) share one row. Only the first of
			// them sets LINE_REVEAL.
			objVARIABLE_APM_DR_AMT.Name = "Txt_VARIABLE_APM_DR_AMT";
			objVARIABLE_APM_DR_AMT.OnBlurEvents = "";
			objVARIABLE_APM_DR_AMT.Length = 10;
			objVARIABLE_APM_DR_AMT.Height = 0;
			objVARIABLE_APM_DR_AMT.Decimal_Point = 2;
			objVARIABLE_APM_DR_AMT.STATUS_CODE = "";
			objVARIABLE_APM_DR_AMT.Compulsory = false;
			objVARIABLE_APM_DR_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_APM_DR_AMT");
			objVARIABLE_APM_DR_AMT.COLSPAN = 1;
			objVARIABLE_APM_DR_AMT.ROWSPAN = 1;
			objVARIABLE_APM_DR_AMT.Index = 120000;
			objVARIABLE_APM_DR_AMT.NEW_LINE = true;
			objVARIABLE_APM_DR_AMT.NEW_CELL = true;
			objVARIABLE_APM_DR_AMT.LINE_REVEAL = true;
			oXForm.AddObject(objVARIABLE_APM_DR_AMT);
			objVARIABLE_APM_CR_AMT.Name = "Txt_VARIABLE_APM_CR_AMT";
			objVARIABLE_APM_CR_AMT.OnBlurEvents = "";
			objVARIABLE_APM_CR_AMT.Length = 10;
			objVARIABLE_APM_CR_AMT.Height = 0;
			objVARIABLE_APM_CR_AMT.Decimal_Point = 2;
			objVARIABLE_APM_CR_AMT.STATUS_CODE = "";
			objVARIABLE_APM_CR_AMT.Compulsory = false;
			objVARIABLE_APM_CR_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_APM_CR_AMT");
			objVARIABLE_APM_CR_AMT.COLSPAN = 1;
			objVARIABLE_APM_CR_AMT.ROWSPAN = 1;
			objVARIABLE_APM_CR_AMT.Index = 121000;
			objVARIABLE_APM_CR_AMT.NEW_LINE = false;
			objVARIABLE_APM_CR_AMT.NEW_CELL = true;
			objVARIABLE_APM_CR_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_APM_CR_AMT);
			objVARIABLE_DIFF_DET_AMT.Name = "Txt_VARIABLE_DIFF_DET_AMT";
			objVARIABLE_DIFF_DET_AMT.OnBlurEvents = "";
			objVARIABLE_DIFF_DET_AMT.Length = 10;
			objVARIABLE_DIFF_DET_AMT.Height = 0;
			objVARIABLE_DIFF_DET_AMT.Decimal_Point = 2;
			objVARIABLE_DIFF_DET_AMT.STATUS_CODE = "";
			objVARIABLE_DIFF_DET_AMT.Compulsory = false;
			objVARIABLE_DIFF_DET_AMT.Caption = _Captions.Caption(UID_CODE, "lbl_DIFF_DET_AMT");
			objVARIABLE_DIFF_DET_AMT.COLSPAN = 1;
			objVARIABLE_DIFF_DET_AMT.ROWSPAN = 1;
			objVARIABLE_DIFF_DET_AMT.Index = 122000;
			objVARIABLE_DIFF_DET_AMT.NEW_LINE = false;
			objVARIABLE_DIFF_DET_AMT.NEW_CELL = true;
			objVARIABLE_DIFF_DET_AMT.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_DIFF_DET_AMT);

			/*********** Create XForm CDF Components (Start) ***********/
			objZZCDF.Process();
			AComponent objComponent;
			foreach(VContexts objZZCDFS in objZZCDF.ZZCDFS) {
				if(objZZCDFS.getValue("CDF_TP_CODE") == "D") {
					objComponent = new WebDateBox();
				}
				else if(objZZCDFS.getValue("CDF_TP_CODE") == "L") {
					objComponent = new WebCheckBox();
				}
				else if(objZZCDFS.getValue("CDF_TP_CODE") == "N") {
					objComponent = new WebFloatBox();
				}
				else {
					objComponent = new WebTextBox();
				}
				objComponent.Name = "Txt_CDF_" + objZZCDFS.getValue("CDF_CODE");
				objComponent.Length = objZZCDFS.getInteger("CDF_LENGTH");
				objComponent.Height = 1;
				objComponent.Decimal_Point = objZZCDFS.getInteger("DECIMAL_POINT");
				objComponent.STATUS_CODE = objZZCDFS.getValue("STATUS_CODE");
				objComponent.Compulsory = !objZZCDFS.getBoolean("COLUMN_NULLABLE");
				if(objZZCDFS.getValue("LABEL_ID") != "") {
					objComponent.Caption = _Captions.Caption(UID_CODE, objZZCDFS.getValue("LABEL_ID"));
				}
				else {
					objComponent.Caption = objZZCDFS.getValue("CDF_NAME01");
				}
				objComponent.COLSPAN = 1;
				objComponent.ROWSPAN = 1;
				objComponent.Index = objZZCDFS.getInteger("ORDINAL");
				objComponent.NEW_LINE = true;
				objComponent.NEW_CELL = true;
				objComponent.LINE_REVEAL = false;
				_ZZCDFComponents.Add(objComponent);
				oXForm.AddObject(objComponent);
			}
			/*********** Create XForm CDF Components (End) ***********/

			if(_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE")) {
				objAPMDTLM_USECURITY_CODE1.NEW_LINE = true;
				objAPMDTLM_USECURITY_CODE1.Name = "Txt_APMDTLM_USECURITY_CODE1";
				objAPMDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
				oXForm.AuthObject(objAPMDTLM_USECURITY_CODE1);
				objAPMDTLM_USECURITY_CODE2.Name = "Txt_APMDTLM_USECURITY_CODE2";
				objAPMDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
				oXForm.AuthObject(objAPMDTLM_USECURITY_CODE2);
				objAPMDTLM_USECURITY_CODE3.NEW_LINE = true;
				objAPMDTLM_USECURITY_CODE3.Name = "Txt_APMDTLM_USECURITY_CODE3";
				objAPMDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
				oXForm.AuthObject(objAPMDTLM_USECURITY_CODE3);
				objAPMDTLM_USECURITY_CODE4.Name = "Txt_APMDTLM_USECURITY_CODE4";
				objAPMDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
				oXForm.AuthObject(objAPMDTLM_USECURITY_CODE4);
				objAPMDTLM_USECURITY_CODE5.NEW_LINE = true;
				objAPMDTLM_USECURITY_CODE5.Name = "Txt_APMDTLM_USECURITY_CODE5";
				objAPMDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
				oXForm.AuthObject(objAPMDTLM_USECURITY_CODE5);
				objAPMDTLM_USECURITY_CODE6.Name = "Txt_APMDTLM_USECURITY_CODE6";
				objAPMDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
				oXForm.AuthObject(objAPMDTLM_USECURITY_CODE6);
				objAPMDTLM_USECURITY_RIGHT.NEW_LINE = true;
				objAPMDTLM_USECURITY_RIGHT.Name = "Txt_APMDTLM_USECURITY_RIGHT";
				objAPMDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objAPMDTLM_USECURITY_RIGHT);
				objAPMDTLM_USTAGE_CODE.NEW_LINE = false;
				objAPMDTLM_USTAGE_CODE.Name = "Txt_APMDTLM_USTAGE_CODE";
				objAPMDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
				oXForm.AuthObject(objAPMDTLM_USTAGE_CODE);
				objAPMDTLM_UZADD_DATE.NEW_LINE = true;
				objAPMDTLM_UZADD_DATE.Name = "Txt_APMDTLM_UZADD_DATE";
				objAPMDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
				oXForm.AuthObject(objAPMDTLM_UZADD_DATE);
				objAPMDTLM_UZADD_USER.Name = "Txt_APMDTLM_UZADD_USER";
				objAPMDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
				oXForm.AuthObject(objAPMDTLM_UZADD_USER);
				objAPMDTLM_UZCHG_DATE.NEW_LINE = true;
				objAPMDTLM_UZCHG_DATE.Name = "Txt_APMDTLM_UZCHG_DATE";
				objAPMDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
				oXForm.AuthObject(objAPMDTLM_UZCHG_DATE);
				objAPMDTLM_UZCHG_USER.Name = "Txt_APMDTLM_UZCHG_USER";
				objAPMDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
				oXForm.AuthObject(objAPMDTLM_UZCHG_USER);
			}

			// Index 102002 falls between APM_NO (102000) and SERIAL_NO (103000).
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

			// Added through AuthObject outside the permission check, so every user gets it. Its
			// text is fixed to this page's UID.
			objAPMDTLM_XUID_CODE.NEW_LINE = true;
			objAPMDTLM_XUID_CODE.Name = "Txt_APMDTLM_XUID_CODE";
			objAPMDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objAPMDTLM_XUID_CODE.Text = "UID02207B"; // Hard Code UID_CODE at here
			oXForm.AuthObject(objAPMDTLM_XUID_CODE);
			_Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			// Must run after every control is on the form, and before the form is handed to the
			// window on the next lines.
			objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);
			oWindow.AddWebForm(oXForm);

			// The grid shows 15 rows per page over the "QID02207B" query. OnInit is called on it
			// before WxfLook_Up is set.
			_WebCellsPanel.ZZIXLELIN_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02207B";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			// USQL_CODE was set just above, so the panel is added to the window.
			if(_WebCellsPanel.USQL_CODE != "") {
				oWindow.AddWxfPanel(_WebCellsPanel);
			}

			oWindow.DbName = DbName;
			// Runs last, after the panels, lookup, form and grid have all been registered.
			oWindow.OnInit(objHttpContext);
		}

		/// <summary>
		/// Depends on the state that OnInit built. Toolbars and view state are set up first, and
		/// then the grid is filtered and processed before the window writes the HTML.
		/// </summary>
		public void Render(HtmlTextWriter objTextWriter) {
			// Stores the grid's current view status and the view stage on the shared panels under
			// this page's UID.
			objWebPanels.setValue(this.UID_CODE, "view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels[this.UID_CODE, "stage"] = ZZVIEW_STAGEU_CODE;
			// The "BASIC;" toolbar is built for the entity's DATA_STATUS_CODE, and its buttons are
			// what AddToolBar receives below.
			dbToolbar objToolbars = new dbToolbar();
			objToolbars.BTNS_CODE = "BASIC;";
			objToolbars.UID_CODE = UID_CODE;
			objToolbars.Trans = Trans;
			objToolbars.DATA_STATUS_CODE = _UID02207BEntity.DATA_STATUS_CODE;
			objToolbars.Process();
			objWebBTNS = objToolbars.XWebBTNS;

			// Processed here with the entity's DATA_STATUS_CODE in the same way as the main
			// toolbar, but under the "FUNS" button class.
			ZZBTNS objBTNS = new ZZBTNS();
			objBTNS.BTNS_CODE = "UID02207B_FUNS;Basic_VFS";
			objBTNS.UID_CODE = UID_CODE;
			objBTNS.BTN_CLASS_CODE = "FUNS";
			objBTNS.Trans = Trans;
			objBTNS.DATA_STATUS_CODE = _UID02207BEntity.DATA_STATUS_CODE;
			objBTNS.Process();

			// Also processed here, under the "PRINT" button class, and it is also given the view
			// stage.
			ZZBTNS vPrintBTNS = new ZZBTNS();
			vPrintBTNS.BTNS_CODE = "ADVANCE;UID02207B";
			vPrintBTNS.UID_CODE = UID_CODE;
			vPrintBTNS.BTN_CLASS_CODE = "PRINT";
			vPrintBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			vPrintBTNS.Trans = Trans;
			vPrintBTNS.DATA_STATUS_CODE = _UID02207BEntity.DATA_STATUS_CODE;
			vPrintBTNS.Process();

			oWindow.AddToolBar(objWebBTNS); //<<== toolBar
			// Shows the view stage in the stage caption.
			objAPMDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Writes the view status and stage back into the status data, which the window
			// receives as WindowsStatus.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// Points the grid at the entity's primary-key data.
			_WebCellsPanel.Pointer_Value = _UID02207BEntity.PK_DATA;
			/** Set Default Where Cause for _WxfObjectPanel **/
			if(_WebCellsPanel.USQL_CODE != "") {
				// Limits the grid to rows whose APMDTLM.APM_NO equals the parent page's value
				// under the panel key ("UID02207A", "XAPM_NO").
				_WebCellsPanel.AddSimpleWhereClause("APMDTLM", "APM_NO", objWebPanels["UID02207A", "XAPM_NO"]);
				// A search clause is added only when both a column choice and a search value are
				// present. Option text that holds ';' is used as the column list.
				// "ZZLOOKUP_ANY_COLUMN" expands to ";APMDTLM.APM_NO;...;APMDTLM.APM_RMKS". Any
				// other text is a single column, so option "APMDTLM.ACC_CODE" with lookup "1100"
				// gives AddXWhereClause("", "APMDTLM.ACC_CODE", "1100").
				if(_WebOption.Text != "" && _WebLookup.Text != "") {
					string ZZCommaStrings = "";
					ZZCommaStrings += ";APMDTLM.APM_NO";
					ZZCommaStrings += ";APMDTLM.APM_DT";
					ZZCommaStrings += ";APMDTLM.CCY_CODE";
					ZZCommaStrings += ";APMDTLM.ACC_CODE";
					ZZCommaStrings += ";APMDTLM.SIGN_CODE";
					ZZCommaStrings += ";APMDTLM.APM_RMKS";

					// Logs the chosen option text at error level.
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					if(_WebOption.Text.IndexOf(";") >= 0) {
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if( _WebOption.Text == "ZZLOOKUP_ANY_COLUMN") {
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ZZCommaStrings, _WebLookup.Text);
					}
					else {
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}
			}
			// Must come after every where clause, so the query runs with the filters applied.
			_WebCellsPanel.Process();
			// The window gets the updated status data and exceptions last, just before it renders.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02207B";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}
		#region Attribute
		/// <summary>
		/// Replacing the entity changes what setValue fills, what getValue shows and what the
		/// toolbars and grid pointer read in Render.
		/// </summary>
		public UID02207BE Entity {
			set { _UID02207BEntity = value; }
			get { return _UID02207BEntity; }
		}

		/// <summary>
		/// Set this before Render to give the grid its search value.
		/// </summary>
		public string ZZLookup {
			set { _WebLookup.Text = value; }
			get { return _WebLookup.Text; }
		}

		/// <summary>
		/// Set this before Render to choose the search column or columns. See the three cases in
		/// Render.
		/// </summary>
		public string ZZWebOption {
			set { _WebOption.Text = value; }
			get { return _WebOption.Text; }
		}

		/// <summary>
		/// Render reads the parent APM_NO from this panel set, and getValue writes XAPM_DT into it.
		/// </summary>
		public WebPanels ZZPanels {
			set { objWebPanels = value; }
			get { return objWebPanels; }
		}

		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName().
		/// </summary>
		public string DbName {
			set { _DbName = value; }
			get { return _DbName; }
		}

		/// <summary>
		/// OnInit overwrites this from the status data. The value then selects the live-block
		/// session entry that gives the logon ID and the fallback language.
		/// </summary>
		public string ZZLiveBlock {
			set { _ZZLiveBlock = value; }
			get { return _ZZLiveBlock; }
		}

		/// <summary>
		/// OnInit sets this from the live-block session, and it is used for the SECURITY_CODE
		/// access check.
		/// </summary>
		public string ZZLOGON_ID {
			set { _ZZLOGON_ID = value; }
			get { return _ZZLOGON_ID; }
		}

		public string ZZEventOpts {
			set { _ZZEventOpts = value; }
			get { return _ZZEventOpts; }
		}

		/// <summary>
		/// OnInit loads this from the status data. A value set after OnInit and before Render is
		/// the one that Render passes to the window, the grid and the status data.
		/// </summary>
		public string ZZVIEW_STATUS_CODE {
			set {_ZZVIEW_STATUS_CODE = value; }
			get {return _ZZVIEW_STATUS_CODE; }
		}

		/// <summary>
		/// Loaded in OnInit. Render uses it for the panel "stage" key, the print buttons, the stage
		/// caption, the window and the grid.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE {
			set { _ZZVIEW_STAGEU_CODE = value; }
			get { return _ZZVIEW_STAGEU_CODE; }
		}

		public string ZZEventStatus {
			set { _ZZEventStatus = value; }
			get { return _ZZEventStatus; }
		}

		public string ZZEventStage {
			set { _ZZEventStage = value; }
			get { return _ZZEventStage; }
		}

		/// <summary>
		/// Loaded from the status data in OnInit and passed to the grid in Render.
		/// </summary>
		public string ZZEventArgs {
			set { _ZZEventArgs = value; }
			get { return _ZZEventArgs; }
		}

		/// <summary>
		/// OnInit loads this from the status data and falls back to the live-block session when it
		/// is empty. The value is then given to the window.
		/// </summary>
		public string LOGON_LANG {
			set { _LOGON_LANG = value; }
			get { return _LOGON_LANG; }
		}

		public string ATVT_CODE {
			set { _ATVT_CODE = value; }
			get { return _ATVT_CODE; }
		}

		public string DATA_STATUS_CODE {
			set { _DATA_STATUS_CODE = value; }
			get { return _DATA_STATUS_CODE; }
		}
		#endregion
	}
}
