/*
 * Validates, defaults, reads and writes detail rows of the APMDTLM table, which are grouped by
 * APM_NO and identified by APM_DT, all through the shared base.Trans. Initialize must run first:
 * it copies the live block, transaction and logon id from the base class into the default,
 * conversion, data-permission, document-permission and setting helpers that every other method
 * relies on. AddNew and Update pass the entity through Verify before writing. After each read or
 * write, the methods refresh the account name and rebuild the debit, credit and difference totals
 * over every stored row with the same APM_NO. Most errors are collected in _Entity.Exceptions and
 * the entity is returned, but Verify and Delete can also throw a LogisticException. The retrieval
 * fields and the data-permission helper's TABLE_NAME are scratch state that later steps reassign,
 * so their values depend on the order of calls on one instance.
 */
using System;
using System.Collections.Generic;

namespace Ixlelin.UserPanel
{
        /// <summary>
        /// Trans, ZZLiveBlock and ZZLOGON_ID come from BLogic. One instance keeps helper objects
        /// whose state carries over from one call to the next, so the instance is not a stateless
        /// service.
        /// </summary>
        public class UID02207BM : Ixlelin.Framework.Business.BLogic  
	{
		/// <summary>
		/// Tag passed to every ZZTrace.Debug call in this class so its trace lines can be told
		/// apart.
		/// </summary>
		private const string ZFILE_NAME = "UID02207BM";
		private const string IXLELIN_EDITION = "MIN";
                 /// <summary>
                 /// Scratch retrieval, condition and result list reused by the currency and account
                 /// lookups in several methods. Each use builds them anew before reading. Verify
                 /// and Retrieves declare a local objRetrieveEntity that hides this field within
                 /// its scope.
                 /// </summary>
                 private Dot.StreamObject.CriteriaRetrieve objRetrieveEntity;
                 private List<Dot.StreamObject.EntityObject> objEntityContainer;
                 private Dot.StreamObject.Condition objCondition;
		 /// <summary>
		 /// Supplies the per-field defaults used in Default. Its UID_CODE is set in the
		 /// constructor, and its transaction and logon id are set in Initialize.
		 /// </summary>
		 private Ixlelin.Framework.ZZDefault objDefault = new Ixlelin.Framework.ZZDefault();
		 /// <summary>
		 /// Adds row-level access conditions to queries and supplies the security codes stamped on
		 /// new rows. TABLE_NAME must name the table being queried before AccessCondition,
		 /// UpdateCondition or DeleteCondition is called, and each lookup leaves it set to the last
		 /// table it used.
		 /// </summary>
		 private Ixlelin.Framework.ZZDataPermission _DataPermission=new Ixlelin.Framework.ZZDataPermission();
		 /// <summary>
		 /// Checks the screen-level rights ACCESS, ADDNEW, UPDATE and DELETE at the start of the
		 /// public operations.
		 /// </summary>
		 private Ixlelin.Framework.ZZDocsPermission _DocsPermission=new Ixlelin.Framework.ZZDocsPermission();
		 /// <summary>
		 /// Holds the ZZOrderByAsc setting that Retrieves reads to pick its sort direction.
		 /// </summary>
		 private Ixlelin.Framework.ZZSetting _Setting=new Ixlelin.Framework.ZZSetting();
		 private Ixlelin.Framework.Util.XConvert _Convert=new Ixlelin.Framework.Util.XConvert();
                          
		public UID02207BM() 
		{
			objDefault.UID_CODE="UID02207B";
		}

		/// <summary>
		/// Doubles every single quote so a value can sit inside a quoted SQL literal; for example
		/// AB'C becomes AB''C. Null becomes an empty string, so the resulting query matches APM_NO
		/// = ''.
		/// </summary>
		private static string SqlText(string value)
		{
		    return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Wires the base class's live block, transaction and logon id into each helper. Any other
		/// method called before this one works with helpers that have no transaction.
		/// </summary>
		public void Initialize()
		{
		    objDefault.ZZLiveBlock=base.ZZLiveBlock;
		    objDefault.Trans=base.Trans;
		    objDefault.ZZLOGON_ID=base.ZZLOGON_ID;

 		    _Convert.ZZLiveBlock=base.ZZLiveBlock;
		    _Convert.Trans=base.Trans;

		     _DataPermission.ZZLiveBlock=base.ZZLiveBlock;
		     _DataPermission.Trans=base.Trans;
                     _DataPermission.TABLE_NAME="APMDTLM";
		     _DataPermission.ZZLOGON_ID=base.ZZLOGON_ID;
		     // Runs DataAccessRight once with TABLE_NAME APMDTLM. AddNew runs it again before
		     // reading ACCESS_AUTH, because the lookups in between change TABLE_NAME.
		     _DataPermission.DataAccessRight();

		     _DocsPermission.ZZLiveBlock=base.ZZLiveBlock;
		     _DocsPermission.Trans=base.Trans;

   		     _Setting.ZZLOGON_ID=base.ZZLOGON_ID;
		     _Setting.Trans=base.Trans;
		}

	// UID02207BE _Entity ///////////////////////////////////////////////////////////////////////////////////

		public UID02207BE Verify(UID02207BE _Entity)
		{
                    // Checks one entity in place and returns that same object. Upper-casing
                    // SIGN_CODE first lets lowercase d or c pass the sign check below.
                    _Entity.SIGN_CODE = _Entity.SIGN_CODE.ToUpper();
                    // A zero or negative amount ends validation at once by throwing; for example 0
                    // or -5 throws before any other field is checked. The missing-field checks
                    // below, by contrast, only add to Exceptions and let the remaining checks run.
                    if (_Entity.APM_CCY_AMT <= 0)
                    // 	Amount 금액 ==> DataMiss!! Please input amount!!
                    {
                        throw new Dot.StreamObject.LogisticException("APM_CCY_AMT","DataMiss","Validate");
                    }




                    //----------------------------------------------------------------------------------
                    _Entity.APM_DT = _Entity.APM_DT.Trim();
                    // Each empty required field adds its own DataMiss entry, so the caller
                    // receives every missing field from one call rather than only the first.
                    if( Dot.StreamObject.Util.IsNullOrEmpty(_Entity.APM_NO)) { _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_NO", "DataMiss", "")); }
                    if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.CCY_CODE)) { _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("CCY_CODE", "DataMiss", "")); }
                    if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.XCHG_RATE)) { _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("XCHG_RATE", "DataMiss", "")); }
                    if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ACC_CODE)) { _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("ACC_CODE", "DataMiss", "")); }
                    string ThisItem="{D,C}";
                    if (ThisItem.IndexOf(_Entity.SIGN_CODE)<0)
			//SIGN_CODE =차변,대변 ==>InvalidData!! Please check SIGN_CODE !!
			{
			    _Entity.Exceptions.Add(
				new Dot.StreamObject.LogisticException("SIGN_CODE","InvalidData", _Entity.SIGN_CODE)
			    );
			}

                    if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.SIGN_CODE)) { _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("SIGN_CODE", "DataMiss", "")); }
                    if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.APM_CCY_AMT)) { _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_CCY_AMT", "DataMiss", "")); }


                    //----------------------------------------------------------------------------------
                    if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.CCY_CODE))
                    {
                        // Looks up the currency in CCYRTBM, taking at most one row and applying
                        // the data-permission condition for that table. No row, or an unverified
                        // row, adds DataNotFd. A verified row replaces CCY_CODE with the stored
                        // spelling of the code.
                        objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.CCYRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                        // TABLE_NAME is switched before AccessCondition so the condition is built
                        // for CCYRTBM. It stays set to CCYRTBM after this block.
                        _DataPermission.TABLE_NAME = "CCYRTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);
                        if (objEntityContainer.Count == 0)
                        {
                            _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                        }
                        else
                        {
                            Ixlelin.Entity.CCYRTBMEntity CCYRTBM;
                            CCYRTBM = (Ixlelin.Entity.CCYRTBMEntity)objEntityContainer[0];
                            if (CCYRTBM.Verified == true)
                            {
                                _Entity.CCY_CODE = CCYRTBM.CCY_CODE;
                            }
                            else
                            {
                                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                            }
                        }
                    }
                    //----------------------------------------------------------------------------------
                    if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ACC_CODE))
                    {
                        // Same pattern as the currency lookup, run against ACCDTBM for ACC_CODE. A
                        // verified row normalises the code; otherwise DataNotFd is added.
                        objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.ACCDTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                        _DataPermission.TABLE_NAME = "ACCDTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);
                        if (objEntityContainer.Count == 0)
                        {
                            _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("ACC_CODE", "DataNotFd", _Entity.ACC_CODE));
                        }
                        else
                        {
                            Ixlelin.Entity.ACCDTBMEntity ACCDTBM;
                            ACCDTBM = (Ixlelin.Entity.ACCDTBMEntity)objEntityContainer[0];
                            if (ACCDTBM.Verified == true)
                            {
                                _Entity.ACC_CODE = ACCDTBM.ACC_CODE;
                            }
                            else
                            {
                                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("ACC_CODE", "DataNotFd", _Entity.ACC_CODE));
                            }
                        }
                    }

                    //----------------------------------------------------------------------------------
                    {
                        // This local hides the field of the same name for the rest of the block.
                        // The header is fetched by APM_NO alone, with no data-permission condition
                        // applied.
                        Dot.StreamObject.CriteriaRetrieve objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.APMHDTMEntity));
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("APM_NO", _Entity.APM_NO);

                        Dot.StreamObject.EntityObject cEntityObject = base.Trans.RetrieveEntity(objRetrieveEntity);
                        if (cEntityObject != null)
                        {
                            Ixlelin.Entity.APMHDTMEntity APMHDTM = (Ixlelin.Entity.APMHDTMEntity)cEntityObject;
                            Ixlelin.Framework.ZZStatusCheck objStatusCheck = new Ixlelin.Framework.ZZStatusCheck();
                            objStatusCheck.Trans = base.Trans;
                            // ZZStatusCheck decides whether the header's ODTP_STATUS allows the
                            // action in ATVT_CODE, which is why AddNew and Update set ATVT_CODE
                            // before calling Verify. A refusal throws with the checker's caption.
                            // When no header exists, the status check is skipped.
                            if (!(objStatusCheck.Validate("ODTP_CODE_DT", APMHDTM.ODTP_STATUS, _Entity.ATVT_CODE)))
                            {
                                throw new Dot.StreamObject.LogisticException("ODTP_STATUS", objStatusCheck.Caption, APMHDTM.ODTP_STATUS);
                            }
                        }
                    }
		    return _Entity;
		}

		/// <summary>
		/// Verifies each entity in turn and returns a new list holding the same objects. An
		/// exception thrown for one entity stops the loop, and the entities after it are not
		/// checked.
		/// </summary>
		public List<UID02207BE> Verify(List<UID02207BE> _Entitys)
		{
                    List<UID02207BE> cEntitys = new List<UID02207BE>();
                    foreach(UID02207BE cEntity in _Entitys)
                    {
                        cEntitys.Add(Verify(cEntity));
                    }
                    return cEntitys;
		}

        /// <summary>
        /// Fills fields from configured defaults, then derives the exchange rate, account name and
        /// sign from the master tables and rebuilds the totals for the APM_NO. Nothing is written
        /// to the database.
        /// </summary>
        public UID02207BE Default(UID02207BE _Entity)
		{
		    // Each field goes through objDefault together with its current value. Only CCY_CODE
		    // and ACC_CODE feed the lookups below, so their defaults must be applied before those
		    // lookups run.
		    _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
		    _Entity.APM_DT = objDefault.getDefault("APM_DT", _Entity.APM_DT);
		    _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
		    _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
		    _Entity.ACC_CODE = objDefault.getDefault("ACC_CODE", _Entity.ACC_CODE);
		    _Entity.ACC_NAME01 = objDefault.getDefault("ACC_NAME01", _Entity.ACC_NAME01);
		    _Entity.SIGN_CODE = objDefault.getDefault("SIGN_CODE", _Entity.SIGN_CODE);
		    _Entity.APM_CCY_AMT = objDefault.getDefault("APM_CCY_AMT", _Entity.APM_CCY_AMT);
		    _Entity.APM_DET_AMT = objDefault.getDefault("APM_DET_AMT", _Entity.APM_DET_AMT);
		    _Entity.APM_RMKS = objDefault.getDefault("APM_RMKS", _Entity.APM_RMKS);
		    _Entity.APM_DR_AMT = objDefault.getDefault("APM_DR_AMT", _Entity.APM_DR_AMT);
		    _Entity.APM_CR_AMT = objDefault.getDefault("APM_CR_AMT", _Entity.APM_CR_AMT);
		    _Entity.DIFF_DET_AMT = objDefault.getDefault("DIFF_DET_AMT", _Entity.DIFF_DET_AMT);
                    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);

                    // A verified currency row overrides both CCY_CODE and XCHG_RATE, so any
                    // defaulted rate is replaced by the stored one. No row, or an unverified row,
                    // keeps the defaulted values and adds no exception, unlike Verify.
                    if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.CCY_CODE))
                    {
                        objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.CCYRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                        _DataPermission.TABLE_NAME = "CCYRTBM";
                        _DataPermission.AccessCondition(objCondition);                        
                        objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);
                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "CCYRTBM"+objEntityContainer.Count);

                        if (objEntityContainer.Count > 0)
                        {
                            Ixlelin.Entity.CCYRTBMEntity CCYRTBM;
                            CCYRTBM = (Ixlelin.Entity.CCYRTBMEntity)objEntityContainer[0];
                            if (CCYRTBM.Verified == true)
                            {
                                _Entity.CCY_CODE = CCYRTBM.CCY_CODE;
                                _Entity.XCHG_RATE = CCYRTBM.XCHG_RATE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE="+_Entity.ACC_CODE);
                    // A verified account row overrides ACC_CODE, ACC_NAME01 and SIGN_CODE, so the
                    // debit or credit side follows the account's own sign.
                    if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ACC_CODE))
                    {
                        objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.ACCDTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                        _DataPermission.TABLE_NAME = "ACCDTBM";
                        _DataPermission.AccessCondition(objCondition);                        
                        objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);
                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "ACCDTBM" + objEntityContainer.Count);

                        if (objEntityContainer.Count > 0)
                        {
                            Ixlelin.Entity.ACCDTBMEntity ACCDTBM;
                            ACCDTBM = (Ixlelin.Entity.ACCDTBMEntity)objEntityContainer[0];
                            if (ACCDTBM.Verified == true)
                            {
                                _Entity.ACC_CODE = ACCDTBM.ACC_CODE;
                                _Entity.ACC_NAME01 = ACCDTBM.ACC_NAME01;
                                _Entity.SIGN_CODE = ACCDTBM.SIGN_CODE;

                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
               // Totals are rebuilt from every stored row with this APM_NO. A row whose SIGN_CODE
               // is exactly D adds the absolute APM_DET_AMT to the debit total; any other row adds
               // to the credit total. For example, rows D 100, C -30 and C 50 give debit 100,
               // credit 80 and DIFF_DET_AMT 20. Default writes nothing, so the entity's own amount
               // is counted only if a row for it is already stored.
               decimal drf=0;
                decimal crf=0;


		        Dot.StreamObject.QueryRows qrTransaction = new Dot.StreamObject.QueryRows(base.Trans);
		        qrTransaction.CommandText = "SELECT * FROM APMDTLM "
				  + " WHERE APM_NO='" + SqlText(_Entity.APM_NO) + "' ";
		        qrTransaction.Open();
		        while (!qrTransaction.EOF)
		        {
			        // The comparison is case-sensitive, so a stored lowercase d would be added to
			        // the credit total.
			        if (qrTransaction.getValue("SIGN_CODE") == "D")
			        {
				        drf = drf +System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
			        }
			        else
			        {
				        crf = crf + System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
			        }
			        qrTransaction.MoveNext();
		        }
		        qrTransaction.Close();


                        _Entity.APM_DR_AMT =drf;
                        _Entity.APM_CR_AMT =crf;
                        _Entity.DIFF_DET_AMT = _Entity.APM_DR_AMT - _Entity.APM_CR_AMT;

                    return _Entity;
		}

		/// <summary>
		/// Applies Default to each entity in order and returns a new list of the same objects.
		/// </summary>
		public List<UID02207BE> Default(List<UID02207BE> _Entitys)
		{
                    List<UID02207BE> cEntitys = new List<UID02207BE>();
                    foreach(UID02207BE cEntity in _Entitys)
                    {
                        cEntitys.Add(Default(cEntity));
                    }
                    return cEntitys;
		}


	// UID02207BE /////////////////////////////////////////////////////////////////////////////////
		public UID02207BE Search(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02207BE _Entity)
		{
		    // Without the ACCESS right, the entity comes back with NotAccessRight and no query
		    // runs. Retrieves opens with the same guard.
		    if (!_DocsPermission.AccessRight("UID02207B",base.ZZLOGON_ID,"ACCESS"))
		    {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02207B","NotAccessRight",""));
			return _Entity;
		    }

		    // The SQL comes from the stored query QID02207B registered for this screen, not from
		    // text in this class.
		    Ixlelin.Framework.ZZSQLStatement cZZSQLStatement;
		    cZZSQLStatement = new Ixlelin.Framework.ZZSQLStatement();
		    cZZSQLStatement.Trans = base.Trans;
		    cZZSQLStatement.UID_CODE = "UID02207B";
		    cZZSQLStatement.ZZLiveBlock = base.ZZLiveBlock;
		    // Asks for one row more than the caller's Top; for example, Top 50 fetches up to 51
		    // rows.
		    cZZSQLStatement.Restrict = objEventArgs.Top + 1;
		    cZZSQLStatement.Process("QID02207B");
		    Ixlelin.Framework.ZZQLite myZZQLite = cZZSQLStatement.oZZQLite;
		    // Up to three filter pairs taken from the event data, T1/V1 through T3/V3, are added
		    // to the where clause. Make then builds the final SQL text.
		    myZZQLite.AddXWhereClause("",objEventArgs.Data["T1"],objEventArgs.Data["V1"]);
		    myZZQLite.AddXWhereClause("",objEventArgs.Data["T2"],objEventArgs.Data["V2"]);
		    myZZQLite.AddXWhereClause("",objEventArgs.Data["T3"],objEventArgs.Data["V3"]);
		    myZZQLite.Make();

		    Dot.StreamObject.QueryRows qrORDER = new Dot.StreamObject.QueryRows(base.Trans);
		    qrORDER.CommandText = myZZQLite.SQLStatement;
		    qrORDER.Top = cZZSQLStatement.Restrict;
		    qrORDER.Open();


		    // Declares one result column per attribute mapping, in the order the query returns
		    // them, so the positional read below matches each value to its name.
		    Dot.StreamObject.Wxf oWxf = new Dot.StreamObject.Wxf();
		    oWxf.XDeclareStart();
		    foreach (Dot.StreamObject.AttributeMapping cColumn in myZZQLite.AttributeMappings)
		    {
			oWxf.XDeclare(cColumn);
		    }
		    oWxf.XDeclareFinal();

		    Ixlelin.Framework.ZZCOLUMN cZZCOLUMN=new Ixlelin.Framework.ZZCOLUMN();
		    cZZCOLUMN.Trans=base.Trans;

		    // Builds a key string for each row from its primary-key columns, which is stored as
		    // the row's PK_DATA.
		    string myPK = "";
		    while (!qrORDER.EOF)
		    {
			myPK = "";
			oWxf.AddNew();
			int I = 0;
			foreach (Dot.StreamObject.AttributeMapping cColumn in myZZQLite.AttributeMappings)
			{
			    // Values are read by position I, so the mapping order has to match the SELECT
			    // column order.
			    object myValue=qrORDER[I];
			    oWxf[cColumn.Name] = myValue;
			    // cZZCOLUMN is reloaded for every column to learn whether that column belongs to
			    // the primary key.
			    cZZCOLUMN.getDefault(cColumn.TableName,cColumn.ColumnName);
			    if (cZZCOLUMN.PK_COLUMN_BIT == true)
			    {
				if (myPK != "") { myPK += "|"; }
				// Each key part is the Base64 of COLUMN=value, and parts are joined with a bar.
				// For example, key columns APM_NO and SERIAL_NO give
				// Base64("APM_NO=A1")|Base64("SERIAL_NO=3").
				myPK += Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(cColumn.ColumnName + "=" + myValue);
			    }
			    I++;
			}
			// myPK is cleared at the top of each row, so every row stores only its own key.
			oWxf.PK_DATA = myPK;
			oWxf.Update();
			qrORDER.MoveNext();
		    }
		    qrORDER.Close();
		    _Entity.Wxf = oWxf;
		    return _Entity;
		}


		/// <summary>
		/// Loads one APMDTLM row chosen by the navigation code in objEventArgs.UDEF_CODE, copies it
		/// into the entity, then adds the account name and the APM_NO totals. When nothing matches,
		/// the result depends on the navigation code.
		/// </summary>
		public UID02207BE Retrieves(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02207BE _Entity)
		{
		    if (!_DocsPermission.AccessRight("UID02207B",base.ZZLOGON_ID,"ACCESS"))
		    {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02207B","NotAccessRight",""));
			return _Entity;
		    }
		    List<UID02207BE> cEntities = new List<UID02207BE>();
		    // This local hides the field, and its Top comes from the caller's event arguments.
		    // Only the first returned row is used below.
		    Dot.StreamObject.CriteriaRetrieve objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.APMDTLMEntity));
		    objRetrieveEntity.Top = objEventArgs.Top;

		    objCondition = objRetrieveEntity.NewCondition();
		    // ZZOrderByAsc defaults to YES. Each case keeps or reverses this direction so that the
		    // first row returned is the one wanted.
		    bool IsOrderbyAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
		    switch (objEventArgs.UDEF_CODE)
		    {
		    // FID, FIRST /////////////////////////
		    case "FIRST":
			    objRetrieveEntity.OrderBy("APM_DT", IsOrderbyAsc);
			    break;
		    // LAID, LAST /////////////////////////
		    case "LAST":
			    // LAST sorts in the reverse direction, so the first row is the last row in normal
			    // order.
			    objRetrieveEntity.OrderBy("APM_DT", !IsOrderbyAsc);
			    break;
		    // FWAD, NEXT /////////////////////////
		    case "NEXT":
			    // NEXT looks past P_DATA when it is set and past the current APM_DT otherwise,
			    // sorting in the same direction. For example, with ascending order, dates 01, 02
			    // and 03, and current 02, the condition > 02 returns 03 first.
			    if (_Entity.P_DATA == "")
			    {
				if (IsOrderbyAsc == true)
				{
				    objCondition.GreaterThan("APM_DT", _Entity.APM_DT);
				}
				else
				{
				    objCondition.LessThan("APM_DT", _Entity.APM_DT);
				}
			    }
			    else
			    {
				if (IsOrderbyAsc == true)
				{
				    objCondition.GreaterThan("APM_DT", _Entity.P_DATA);
				}
				else
				{
				    objCondition.LessThan("APM_DT", _Entity.P_DATA);
				}
			    }
			    objRetrieveEntity.OrderBy("APM_DT", IsOrderbyAsc);
			    break;
		    // BKWD, PREV /////////////////////////
		    case "PREV":
			    // PREV uses the opposite comparison and a reversed sort so that the nearest
			    // earlier row comes first. For example, with ascending order and current 02, the
			    // condition < 02 sorted descending returns 01. PREV, unlike NEXT, does not look at
			    // P_DATA.
			    if (IsOrderbyAsc == true)
			    {
				objCondition.LessThan("APM_DT", _Entity.APM_DT);
			    }
			    else
			    {
				objCondition.GreaterThan("APM_DT", _Entity.APM_DT);
			    }
			    objRetrieveEntity.OrderBy("APM_DT", !IsOrderbyAsc);
			    break;
		    // CANCEL, CancelButton /////////////////////////
		    case "CANCEL":
			    objRetrieveEntity.OrderBy("APM_DT", IsOrderbyAsc);
			    break;
		    // Lookup /////////////////////////
		    case "LOOKUP":
			    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
			    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);
			    // The column list is split on semicolons after one is appended. For example, A;B
			    // becomes A;B; and splits into A, B and an empty entry, and each entry reaches
			    // Expression with the same LOOKUP_DATA.
			    string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
			    string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
			    LOOKUP_COLUMN_NAME = LOOKUP_COLUMN_NAME + ";";
			    string[] LookupColumns = LOOKUP_COLUMN_NAME.Split(';');
			    for (int I1 = 0; I1 < LookupColumns.Length; I1++)
			    {
				    string cLookupColumn = LookupColumns[I1];
                                    // When the event data holds more than one entry, each column
                                    // gets its own sub-condition from NewCondition; otherwise the
                                    // expression is added to the main condition.
                                    if (objEventArgs.Data.Count > 1)
				    {
					Dot.StreamObject.Condition objZCondition;
					objZCondition=objCondition.NewCondition();
					objZCondition.Expression(cLookupColumn,LOOKUP_DATA);
				    }
				    else
				    {
					objCondition.Expression(cLookupColumn,LOOKUP_DATA);
				    }
			    }
			    objRetrieveEntity.OrderBy("APM_DT", IsOrderbyAsc);
			    break;
		    // TabControl /////////////////////////
		    case "ACTIVETAB":
			    // ACTIVETAB and the default case filter on APM_DT only when it is non-empty. An
			    // empty APM_DT leaves the whole table in sort order, and the first row is taken.
			    if (_Entity.APM_DT != "")
			    {
				objCondition.Equals("APM_DT", _Entity.APM_DT);
			    }
			    objRetrieveEntity.OrderBy("APM_DT", IsOrderbyAsc);
			    break;
		    // Default /////////////////////////
		    default:
			    if (_Entity.APM_DT != "")
			    {
				objCondition.Equals("APM_DT", _Entity.APM_DT);
			    }
			    objRetrieveEntity.OrderBy("APM_DT", IsOrderbyAsc);
			    break;
		    }


                 // The access condition is built for whatever TABLE_NAME the helper holds at this
                 // point. Initialize sets APMDTLM, but earlier lookups on the same instance
                 // reassign it.
                 _DataPermission.AccessCondition(objCondition);

		    // A non-empty APM_NO narrows every navigation code to that group of rows.
		    if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.APM_NO)) { objCondition.Equals("APM_NO", _Entity.APM_NO); }

		    //Retrieve Entitys.
		    List<Ixlelin.Entity.APMDTLMEntity> cAPMDTLMEntitys;
		    cAPMDTLMEntitys=base.Trans.RetrieveEntitys<Ixlelin.Entity.APMDTLMEntity>(objRetrieveEntity);

		    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...[" + cAPMDTLMEntitys.Count);
                    // On an empty result, NEXT reports DataEOF, PREV reports DataBOF, and FIRST or
                    // LAST report DataBlank. LOOKUP and ACTIVETAB return quietly. CANCEL only
                    // marks the entity Verified, and other codes fall through and return it
                    // unchanged.
                    if(cAPMDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE =="NEXT")
		    {
                        _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT", "DataEOF", "DataEOF"));
                        return _Entity;
                    }
                    else if(cAPMDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE =="PREV")
		    {
                        _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT", "DataBOF", "DataBOF"));
                        return _Entity;
                    }
                    else if(cAPMDTLMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE=="LAST"))
		    {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT","DataBlank","DataBlank"));
			return _Entity;
                    }
		    else if (cAPMDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
		    {
			return _Entity;
		    }
		    else if (cAPMDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
		    {
			return _Entity;
		    }
		    else if (cAPMDTLMEntitys.Count == 0)
		    {
			if (objEventArgs.UDEF_CODE == "CANCEL")
			{
			    _Entity.DATA_STATUS_CODE = "Verified";
			}
		    }
		    else
		    {

                    Ixlelin.Entity.APMDTLMEntity APMDTLM;
		    // Sets the static trace flag. It stays set after this method returns.
		    Dot.StreamObject.ZZTrace.IXLELIN_DEBUG_LOG = true;
                    // Copies the first row into the entity, including audit fields converted to
                    // strings and the six security codes.
                    APMDTLM = cAPMDTLMEntitys[0];
                    _Entity.APM_NO = APMDTLM.APM_NO;
                    _Entity.SERIAL_NO = APMDTLM.SERIAL_NO;
                    _Entity.APM_DT = APMDTLM.APM_DT;
                    _Entity.CCY_CODE = APMDTLM.CCY_CODE;
                    _Entity.XCHG_RATE = APMDTLM.XCHG_RATE;
                    _Entity.ACC_CODE = APMDTLM.ACC_CODE;
                    _Entity.SIGN_CODE = APMDTLM.SIGN_CODE;
                    _Entity.APM_CCY_AMT = APMDTLM.APM_CCY_AMT;
                    _Entity.APM_DET_AMT = APMDTLM.APM_DET_AMT;
                    _Entity.APM_RMKS = APMDTLM.APM_RMKS;
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(APMDTLM.ZADD_DATE); 
                    _Entity.UZADD_USER = APMDTLM.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(APMDTLM.ZCHG_DATE); 
                    _Entity.UZCHG_USER = APMDTLM.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = APMDTLM.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = APMDTLM.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = APMDTLM.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = APMDTLM.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = APMDTLM.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = APMDTLM.ZSECURITY_CODE6;

                    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE="+_Entity.ACC_CODE);
                    // Unlike Default, this account lookup refreshes only the code and name; the
                    // sign loaded from the stored row is kept.
                    if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ACC_CODE))
                    {
                        objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.ACCDTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                        _DataPermission.TABLE_NAME = "ACCDTBM";
                        _DataPermission.AccessCondition(objCondition);                        
                        objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);
                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "ACCDTBM"+ objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            Ixlelin.Entity.ACCDTBMEntity ACCDTBM;
                            ACCDTBM = (Ixlelin.Entity.ACCDTBMEntity)objEntityContainer[0];
                            if (ACCDTBM.Verified == true)
                            {
                                _Entity.ACC_CODE = ACCDTBM.ACC_CODE;
                                _Entity.ACC_NAME01 = ACCDTBM.ACC_NAME01;

                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

		    // Same debit and credit accumulation as in Default. Here the loaded row is stored, so
		    // its own amount is included.
		    decimal drf = 0;
		    decimal crf = 0;

		    Dot.StreamObject.QueryRows qrTransaction = new Dot.StreamObject.QueryRows(base.Trans);
		    qrTransaction.CommandText = "SELECT * FROM APMDTLM "
				  + " WHERE APM_NO='" + SqlText(_Entity.APM_NO) + "' ";
		    qrTransaction.Open();
		    while (!qrTransaction.EOF)
		    {
			if (qrTransaction.getValue("SIGN_CODE") == "D")
			{
			    drf = drf + System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
			}
			else
			{
			    crf = crf + System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
			}
			qrTransaction.MoveNext();
		    }
		    qrTransaction.Close();


		    _Entity.APM_DR_AMT = drf;
		    _Entity.APM_CR_AMT = crf;
		    _Entity.DIFF_DET_AMT = _Entity.APM_DR_AMT - _Entity.APM_CR_AMT;

		    _Entity.DATA_STATUS_CODE = "Verified";
		    }
		    return _Entity;
		}

		/// <summary>
		/// Adds one detail row. The steps run in order: rights, validation, key generation,
		/// duplicate check, audit and security stamping, save, then account-name and total refresh.
		/// </summary>
		public UID02207BE AddNew(UID02207BE _Entity)
		{
		    if (!_DocsPermission.AccessRight("UID02207B",base.ZZLOGON_ID,"ADDNEW"))
		    {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02207B","NotAddnewRight",""));
			return _Entity;
		    }
		    // ATVT_CODE must be set before Verify so the header status check judges an ADDNEW
		    // action.
		    _Entity.ATVT_CODE = "ADDNEW";
		    _Entity = Verify(_Entity);
		    // Collected validation errors stop the add here. Verify can also throw, and a thrown
		    // exception passes straight out of this method.
		    if (_Entity.Exceptions.Count > 0)
		    {
			return _Entity;
		    }



		    Ixlelin.Entity.APMDTLMEntity APMDTLM=new Ixlelin.Entity.APMDTLMEntity();
		    // The key library links the new row to its APM_NO and screen prefix. getSerial then
		    // returns both the next serial number and a generated APM_DT value.
		    Ixlelin.Framework.ZZHDKeyLib cZZHDKeyLib=new Ixlelin.Framework.ZZHDKeyLib();
		    cZZHDKeyLib.Trans=base.Trans;
		    cZZHDKeyLib.LNK_COLUMN("APM_NO",_Entity.APM_NO);
		    cZZHDKeyLib.LNK_COLUMN_VALUE=_Entity.APM_NO;
		    cZZHDKeyLib.PREFIX_CODE="UID02207B";
		    cZZHDKeyLib.getSerial("APMDTLM");
		    int MYSERNO=cZZHDKeyLib.LAST_NO;
		    // The caller's APM_DT is discarded and replaced by the generated value, which becomes
		    // the key used for the duplicate check.
		    _Entity.APM_DT = cZZHDKeyLib.DT_NO;
		    APMDTLM.APM_DT = _Entity.APM_DT;
		    // Loads any stored row with that key into APMDTLM. If such a row exists and is
		    // verified, the add stops with DataExist.
		    base.Trans.RetrieveEntity(APMDTLM);

		    if (APMDTLM.Verified == true)
		    {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT","DataExist",_Entity.APM_DT));
			return _Entity;
		    }


		    // Creation time and user are stamped here. ZCHG_DATE and ZCHG_USER are not set on a
		    // new row.
		    APMDTLM.ZADD_DATE = System.DateTime.Now;
			APMDTLM.ZADD_USER = base.ZZLOGON_ID;
		     // TABLE_NAME is reset to APMDTLM and DataAccessRight is run again, so ACCESS_AUTH
		     // reflects this table and not the one used by the Verify lookups.
		     _DataPermission.TABLE_NAME="APMDTLM";
             _DataPermission.DataAccessRight();
                    APMDTLM.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
                    APMDTLM.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
                    APMDTLM.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
                    APMDTLM.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
                    APMDTLM.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
                    APMDTLM.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
                    APMDTLM.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");


                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(APMDTLM.ZADD_DATE); 
                    _Entity.UZADD_USER = APMDTLM.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(APMDTLM.ZCHG_DATE); 
                    _Entity.UZCHG_USER = APMDTLM.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = APMDTLM.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = APMDTLM.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = APMDTLM.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = APMDTLM.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = APMDTLM.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = APMDTLM.ZSECURITY_CODE6;


                    // The local-currency amount is recomputed from rate and foreign amount; for
                    // example, rate 1.25 and amount 200 give 250. Any APM_DET_AMT the caller sent
                    // is overwritten.
                    _Entity.APM_DET_AMT = _Entity.XCHG_RATE * _Entity.APM_CCY_AMT;
                    APMDTLM.APM_NO = _Entity.APM_NO;
                    APMDTLM.SERIAL_NO = _Entity.SERIAL_NO;
                    APMDTLM.APM_DT = _Entity.APM_DT;
                    APMDTLM.CCY_CODE = _Entity.CCY_CODE;
                    APMDTLM.XCHG_RATE = _Entity.XCHG_RATE;
                    APMDTLM.ACC_CODE = _Entity.ACC_CODE;
                    APMDTLM.SIGN_CODE = _Entity.SIGN_CODE;
                    APMDTLM.APM_CCY_AMT = _Entity.APM_CCY_AMT;
                    APMDTLM.APM_DET_AMT = _Entity.APM_DET_AMT;
                    APMDTLM.APM_RMKS = _Entity.APM_RMKS;

                        // The serial number from the key library replaces the one copied from the
                        // entity just above, on both the row and the entity.
                        APMDTLM.SERIAL_NO = MYSERNO;
                        _Entity.SERIAL_NO = MYSERNO;
                    base.Trans.SaveChanges(APMDTLM);

                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE="+_Entity.ACC_CODE);
                        // After the save, only the account name is refreshed for display; the
                        // stored row is not touched again.
                        if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ACC_CODE))
                        {
                            objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.ACCDTBMEntity));
                            objRetrieveEntity.Top = 1;
                            objCondition = objRetrieveEntity.NewCondition();
                            objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                            _DataPermission.TABLE_NAME = "ACCDTBM";
                            _DataPermission.AccessCondition(objCondition);                        
                            objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);
                            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "ACCDTBM"+objEntityContainer.Count);
                            if (objEntityContainer.Count > 0)
                            {
                                Ixlelin.Entity.ACCDTBMEntity ACCDTBM;
                                ACCDTBM = (Ixlelin.Entity.ACCDTBMEntity)objEntityContainer[0];
                                if (ACCDTBM.Verified == true)
                                {
                                    _Entity.ACC_CODE = ACCDTBM.ACC_CODE;
                                    _Entity.ACC_NAME01 = ACCDTBM.ACC_NAME01;

                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }
                        }
		   // Totals are gathered after SaveChanges, so the query runs once the new row has been
		   // handed to the transaction.
		   decimal drf=0;
		    decimal crf=0;


                    Dot.StreamObject.QueryRows qrTransaction = new Dot.StreamObject.QueryRows(base.Trans);
                    qrTransaction.CommandText = "SELECT * FROM APMDTLM "
	                  + " WHERE APM_NO='" + SqlText(_Entity.APM_NO) + "' ";
                    qrTransaction.Open();
                    while (!qrTransaction.EOF)
                    {
	                if (qrTransaction.getValue("SIGN_CODE") == "D")
	                {
		                drf = drf +System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
	                }
	                else
	                {
		                crf = crf + System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
	                }
	                qrTransaction.MoveNext();
                    }
                    qrTransaction.Close();



                     _Entity.APM_DR_AMT =drf;
                     _Entity.APM_CR_AMT =crf;
                     _Entity.DIFF_DET_AMT = _Entity.APM_DR_AMT - _Entity.APM_CR_AMT;



		    _Entity.DATA_STATUS_CODE = "Verified";
		    return _Entity;
		}

		/// <summary>
		/// Changes the row found by APM_DT after checking rights and validating the entity. It also
		/// returns the refreshed account name, totals and audit fields.
		/// </summary>
		public UID02207BE Update(UID02207BE _Entity)
		{
		    if (!_DocsPermission.AccessRight("UID02207B",base.ZZLOGON_ID,"UPDATE"))
		    {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02207B","NotUpdateRight",""));
			return _Entity;
		    }
		    _Entity.ATVT_CODE = "UPDATE";
		    // A missing APM_DT is recorded, but Verify still runs so that all errors are returned
		    // together. The check after Verify then stops the update.
		    if (_Entity.APM_DT == "") {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT","DataMiss",""));
		    }

		    _Entity = Verify(_Entity);
		    if (_Entity.Exceptions.Count > 0)
		    {
			return _Entity;
		    }

	       // The row is located by APM_DT, with the update-permission condition for APMDTLM. A row
	       // the condition excludes is not found and gives DataNotFd.
	       objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.APMDTLMEntity));
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("APM_DT", _Entity.APM_DT);
               _DataPermission.TABLE_NAME = "APMDTLM";
               _DataPermission.UpdateCondition(objCondition);

               Dot.StreamObject.EntityObject cEntityObject = base.Trans.RetrieveEntity(objRetrieveEntity);

               if (cEntityObject != null)
               {
                       Ixlelin.Entity.APMDTLMEntity APMDTLM = (Ixlelin.Entity.APMDTLMEntity)cEntityObject;
                       if (APMDTLM.Verified == true)
                       {
                               // Change time and user are stamped. ZADD_DATE, ZADD_USER and the
                               // security codes keep their stored values.
                               APMDTLM.ZCHG_DATE = System.DateTime.Now;
                               APMDTLM.ZCHG_USER = base.ZZLOGON_ID;
                    // APM_DET_AMT is recomputed as rate times amount, as in AddNew. Every editable
                    // field, APM_NO included, is then copied onto the stored row.
                    _Entity.APM_DET_AMT = _Entity.XCHG_RATE * _Entity.APM_CCY_AMT;
                    APMDTLM.APM_NO = _Entity.APM_NO;
                    APMDTLM.SERIAL_NO = _Entity.SERIAL_NO;
                    APMDTLM.APM_DT = _Entity.APM_DT;
                    APMDTLM.CCY_CODE = _Entity.CCY_CODE;
                    APMDTLM.XCHG_RATE = _Entity.XCHG_RATE;
                    APMDTLM.ACC_CODE = _Entity.ACC_CODE;
                    APMDTLM.SIGN_CODE = _Entity.SIGN_CODE;
                    APMDTLM.APM_CCY_AMT = _Entity.APM_CCY_AMT;
                    APMDTLM.APM_DET_AMT = _Entity.APM_DET_AMT;
                    APMDTLM.APM_RMKS = _Entity.APM_RMKS;
                               base.Trans.SaveChanges(APMDTLM);

                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "_Entity.ACC_CODE="+_Entity.ACC_CODE);
                                if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ACC_CODE))
                                {
                                    objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.ACCDTBMEntity));
                                    objRetrieveEntity.Top = 1;
                                    objCondition = objRetrieveEntity.NewCondition();
                                    objCondition.Equals("ACC_CODE", _Entity.ACC_CODE);
                                    _DataPermission.TABLE_NAME = "ACCDTBM";
                                    _DataPermission.AccessCondition(objCondition);                        
                                    objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);
                                    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "ACCDTBM"+objEntityContainer.Count);
                                    if (objEntityContainer.Count > 0)
                                    {
                                        Ixlelin.Entity.ACCDTBMEntity ACCDTBM;
                                        ACCDTBM = (Ixlelin.Entity.ACCDTBMEntity)objEntityContainer[0];
                                        if (ACCDTBM.Verified == true)
                                        {
                                            _Entity.ACC_CODE = ACCDTBM.ACC_CODE;
                                            _Entity.ACC_NAME01 = ACCDTBM.ACC_NAME01;

                                        }
                                        else
                                        {
                                        }
                                    }
                                    else
                                    {
                                    }
                                }
		   // Totals are rebuilt after the save, using the same D-versus-other rule.
		   decimal drf=0;
		    decimal crf=0;


                    Dot.StreamObject.QueryRows qrTransaction = new Dot.StreamObject.QueryRows(base.Trans);
                    qrTransaction.CommandText = "SELECT * FROM APMDTLM "
	                  + " WHERE APM_NO='" + SqlText(_Entity.APM_NO) + "' ";
                    qrTransaction.Open();
                    while (!qrTransaction.EOF)
                    {
	                if (qrTransaction.getValue("SIGN_CODE") == "D")
	                {
		                drf = drf +System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
	                }
	                else
	                {
		                crf = crf + System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
	                }
	                qrTransaction.MoveNext();
                    }
                    qrTransaction.Close();



                     _Entity.APM_DR_AMT =drf;
                     _Entity.APM_CR_AMT =crf;
                     _Entity.DIFF_DET_AMT = _Entity.APM_DR_AMT - _Entity.APM_CR_AMT;



                            // The audit and security fields come from the stored row, so the
                            // caller sees the creation data it did not send.
                            _Entity.UZADD_DATE = _Convert.ToDateTimeString(APMDTLM.ZADD_DATE); 
                            _Entity.UZADD_USER = APMDTLM.ZADD_USER;
                            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(APMDTLM.ZCHG_DATE); 
                            _Entity.UZCHG_USER = APMDTLM.ZCHG_USER;
                            _Entity.USECURITY_CODE1 = APMDTLM.ZSECURITY_CODE1;
                            _Entity.USECURITY_CODE2 = APMDTLM.ZSECURITY_CODE2;
                            _Entity.USECURITY_CODE3 = APMDTLM.ZSECURITY_CODE3;
                            _Entity.USECURITY_CODE4 = APMDTLM.ZSECURITY_CODE4;
                            _Entity.USECURITY_CODE5 = APMDTLM.ZSECURITY_CODE5;
                            _Entity.USECURITY_CODE6 = APMDTLM.ZSECURITY_CODE6;

                            _Entity.DATA_STATUS_CODE = "Verified";
                       }
                       else
                       {
                               _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT", "DataNotFd", ""));
                       }
               }
               else
               {
                       // A missing row and an unverified row both give DataNotFd with no value,
                       // and nothing is saved.
                       _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT", "DataNotFd", ""));

               }
		    return _Entity;
		}

		/// <summary>
		/// Removes the row found by APM_DT after checking rights and the header status. It does not
		/// call Verify.
		/// </summary>
		public UID02207BE Delete(UID02207BE _Entity)
		{
		    if (!_DocsPermission.AccessRight("UID02207B",base.ZZLOGON_ID,"DELETE"))
		    {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02207B","NotDeleteRight",""));
			return _Entity;
		    }
		    _Entity.ATVT_CODE = "DELETE";
		    // Unlike Update, an empty APM_DT returns at once without any further checks.
		    if (_Entity.APM_DT == "") {
			_Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT","DataMiss",""));
			return _Entity;
		    }

		    // Status check
		    {
			// The header for APM_NO must allow a DELETE action in its ODTP_STATUS. A refusal
			// throws with the checker's caption, and when no header exists the check is skipped.
			Dot.StreamObject.CriteriaRetrieve objHeaderRetrieve = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.APMHDTMEntity));
			objCondition = objHeaderRetrieve.NewCondition();
			objCondition.Equals("APM_NO", _Entity.APM_NO);

			Dot.StreamObject.EntityObject cHeaderObject = base.Trans.RetrieveEntity(objHeaderRetrieve);
			if (cHeaderObject != null)
			{
			    Ixlelin.Entity.APMHDTMEntity APMHDTM = (Ixlelin.Entity.APMHDTMEntity)cHeaderObject;
			    Ixlelin.Framework.ZZStatusCheck objStatusCheck = new Ixlelin.Framework.ZZStatusCheck();
			    objStatusCheck.Trans = base.Trans;
			    if (!(objStatusCheck.Validate("ODTP_CODE_DT", APMHDTM.ODTP_STATUS, _Entity.ATVT_CODE)))
			    {
				throw new Dot.StreamObject.LogisticException("ODTP_STATUS", objStatusCheck.Caption, APMHDTM.ODTP_STATUS);
			    }
			}


		    }


               // Only DeleteCondition is applied here, and TABLE_NAME is not set first, so the
               // condition uses whatever table the helper last held.
               objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.APMDTLMEntity));
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("APM_DT", _Entity.APM_DT);
               _DataPermission.DeleteCondition(objCondition);

               Dot.StreamObject.EntityObject cEntityObject = base.Trans.RetrieveEntity(objRetrieveEntity);
               if (cEntityObject != null)
               {
                       if (cEntityObject.Verified == true)
                       {
                               // Totals are gathered after DeleteEntity, so they are read once the
                               // removal has been handed to the transaction.
                               base.Trans.DeleteEntity(cEntityObject);

		   decimal drf=0;
		    decimal crf=0;


                    Dot.StreamObject.QueryRows qrTransaction = new Dot.StreamObject.QueryRows(base.Trans);
                    qrTransaction.CommandText = "SELECT * FROM APMDTLM "
	                  + " WHERE APM_NO='" + SqlText(_Entity.APM_NO) + "' ";
                    qrTransaction.Open();
                    while (!qrTransaction.EOF)
                    {
	                if (qrTransaction.getValue("SIGN_CODE") == "D")
	                {
		                drf = drf +System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
	                }
	                else
	                {
		                crf = crf + System.Math.Abs(qrTransaction.getDecimal("APM_DET_AMT"));
	                }
	                qrTransaction.MoveNext();
                    }
                    qrTransaction.Close();



                     _Entity.APM_DR_AMT =drf;
                     _Entity.APM_CR_AMT =crf;
                     _Entity.DIFF_DET_AMT = _Entity.APM_DR_AMT - _Entity.APM_CR_AMT;



                       }
                       else
                       {
                               // An unverified row returns with DataNotFd. A missing row adds the
                               // same exception and reaches the final return.
                               _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT", "DataNotFd", ""));
                               return _Entity;
                       }
               }
               else
               {
                       _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("APM_DT", "DataNotFd", ""));

               }
		    return _Entity;
		}



		/// <summary>
		/// Returns the entity exactly as received, whatever action cMethod names.
		/// </summary>
		public UID02207BE UserDefine(Ixlelin.Framework.Business.XEventArgs cMethod, UID02207BE _Entity)
		{
		    return _Entity;
		}
	}
}
