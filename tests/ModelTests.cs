/*
 * Exercises the quotation model's jobs by driving the page through the inherited Page helpers.
 * Each test seeds a fresh SQLite database with Quotation, Right and Sql, opens or posts a request,
 * and then reads the rendered fields, the hidden view status and the exception list back out of
 * the HTML. Event starts a new request that carries none of the previously rendered fields, while
 * Post carries all of them forward, so each test's steps run in order on the previous response.
 * Two tests call UID02802AM directly with their own StreamContext to check Search, Default and
 * Verify without the page.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02802A.Tests
{
	/// <summary>
	/// The jobs of UID02802AM, each as the page drives it.
	/// </summary>
	public class ModelTests : Page
	{
		/// <summary>
		/// Name/value pairs that start every Event request: the DEMO sign-in, which these tests
		/// expect to hold every right and to stamp ADMIN as the user, plus IsPostBack set to YES.
		/// </summary>
		private static readonly String[] ADMIN = { "ZZLiveBlock", "DEMO", "IsPostBack", "YES" };

		/// <summary>
		/// Builds one flat name/value list from ADMIN, the event name, the view status and any
		/// extra pairs, so cFields must alternate name and value or Open pairs them wrongly.
		/// </summary>
		private Page Event(String cArgs, String cStatus, params String[] cFields)
		{
			List<String> objPairs = new List<String>(ADMIN);
			objPairs.AddRange(new String[] { "ZZEventArgs", cArgs, "ZZEventStatus", cStatus });
			objPairs.AddRange(cFields);
			return Open(objPairs.ToArray());
		}

		/// <summary>
		/// Opens a blank new quotation, then saves it with buyer B01, vendor, term NET30 and a
		/// request date. Post applies the changes in order into a dictionary, so a field repeated
		/// in cChanges overrides these values.
		/// </summary>
		private Page AddNew(String cVEN_CODE, params String[] cChanges)
		{
			Event("DEFAULT", "ADDNEW");
			List<String> objChanges = new List<String> { "Txt_VQTHDTM_BUYER_CODE", "B01", "Txt_VQTHDTM_VEN_CODE", cVEN_CODE, "Txt_VQTHDTM_VEN_TERM", "NET30", "Txt_VQTHDTM_VQT_REQ_DATE", "2026-12-20" };
			objChanges.AddRange(cChanges);
			return Post("SAVE", "VIEW", "", objChanges.ToArray());
		}

		/// <summary>
		/// Registers a sign-in whose ZZLIVEBLOCK row uses cLOGON_ID for its first two columns, then
		/// grants it each listed right on UID02802A; with no rights the sign-in exists but may do
		/// nothing.
		/// </summary>
		private static void Right(String cLOGON_ID, params String[] cRights)
		{
			Sql("INSERT INTO ZZLIVEBLOCK VALUES (@p0, @p0, 'en')", cLOGON_ID);
			foreach (String cRight in cRights)
			{
				Sql("INSERT INTO ZZDOCSRIGHT VALUES ('UID02802A', @p0, @p1)", cLOGON_ID, cRight);
			}
		}

		[Fact]
		public void RetrieveByNumberAndByLink()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V02");
			Event("RETRIEVE", "VIEW", "Txt_VQTHDTM_VQT_NO", "VQ0000000002");
			Assert.Equal("VQ0000000002", Field("VQT_NO"));
			Assert.Equal("Globex Trading Co.", this["Txt_VARIABLE_VEN_NAME01"]);
			Assert.Equal("VIEW", this["ZZVIEW_STATUS_CODE"]);

			// The first request has no IsPostBack, and the link alone picks the quotation. The
			// second posts both a link and a typed number as a postback, and the test expects the
			// typed VQ0000000001 to win.
			Open("ZZLiveBlock", "DEMO", "lnk_VQTHDTM_VQT_NO", "VQ0000000002");
			Assert.Equal("VQ0000000002", Field("VQT_NO"));
			Open(ADMIN[0], ADMIN[1], ADMIN[2], ADMIN[3], "lnk_VQTHDTM_VQT_NO", "VQ0000000002", "Txt_VQTHDTM_VQT_NO", "VQ0000000001");
			Assert.Equal("VQ0000000001", Field("VQT_NO"));
		}

		[Fact]
		public void BrowseFirstPreviousNextLast()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V01");
			Quotation("VQ0000000003", "V01");
			Assert.Equal("VQ0000000001", Event("RETRIEVE:FIRST", "VIEW").Field("VQT_NO"));
			Assert.Equal("VQ0000000002", Post("RETRIEVE:NEXT", "VIEW").Field("VQT_NO"));
			Assert.Equal("VQ0000000003", Post("RETRIEVE:LAST", "VIEW").Field("VQT_NO"));
			// Moving past the last row reports DataEOF and leaves VQ0000000003 on the form instead
			// of wrapping; moving before the first reports DataBOF the same way.
			Assert.Equal(new[] { "VQT_NO DataEOF DataEOF" }, Post("RETRIEVE:NEXT", "VIEW").Exceptions);
			Assert.Equal("VQ0000000003", Field("VQT_NO"));
			Assert.Equal("VQ0000000002", Post("RETRIEVE:PREV", "VIEW").Field("VQT_NO"));
			Assert.Equal("VQ0000000001", Post("RETRIEVE:PREV", "VIEW").Field("VQT_NO"));
			Assert.Equal(new[] { "VQT_NO DataBOF DataBOF" }, Post("RETRIEVE:PREV", "VIEW").Exceptions);
		}

		[Fact]
		public void BrowseWithNothingOrDescending()
		{
			// With no quotations at all, both FIRST and LAST report DataBlank instead of EOF or
			// BOF.
			Assert.Equal(new[] { "VQT_NO DataBlank DataBlank" }, Event("RETRIEVE:FIRST", "VIEW").Exceptions);
			Assert.Equal(new[] { "VQT_NO DataBlank DataBlank" }, Event("RETRIEVE:LAST", "VIEW").Exceptions);

			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V01");
			// ZZOrderByAsc set to NO reverses the browse order, so FIRST gives VQ0000000002 and
			// NEXT moves down to VQ0000000001.
			Sql("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
			Assert.Equal("VQ0000000002", Event("RETRIEVE:FIRST", "VIEW").Field("VQT_NO"));
			Assert.Equal("VQ0000000001", Post("RETRIEVE:NEXT", "VIEW").Field("VQT_NO"));
			Assert.Equal("VQ0000000002", Post("RETRIEVE:PREV", "VIEW").Field("VQT_NO"));
			Assert.Equal("VQ0000000001", Post("RETRIEVE:LAST", "VIEW").Field("VQT_NO"));
		}

		[Fact]
		public void LookUpByColumnAnyColumnOrNumber()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V02");
			// The remark now contains _ and %, which are LIKE wildcards; the any-column lookup for
			// '_50%' below is expected to find this quotation.
			Sql("UPDATE VQTHDTM SET VQT_ODTP_RMKS = 'urgent_50%' WHERE VQT_NO = 'VQ0000000001'");
			Event("RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Field", "VQTHDTM.VEN_CODE", "Txt_Quick_Lookup", "V02");
			Assert.Equal("VQ0000000002", Field("VQT_NO"));
			Assert.Single(ListKeys);
			Event("RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Lookup", "_50%");
			Assert.Equal("VQ0000000001", Field("VQT_NO"));
			// With no column posted, the bare text '002' is expected to find VQ0000000002.
			Event("RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Lookup", "002");
			Assert.Equal("VQ0000000002", Field("VQT_NO"));
		}

		[Fact]
		public void CancelShowsTheFirstQuotation()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V01");
			// Cancelling a new quotation returns to VIEW and shows the first quotation.
			Event("DEFAULT", "ADDNEW");
			Post("RETRIEVE:CANCEL", "VIEW");
			Assert.Equal("VQ0000000001", Field("VQT_NO"));
			Assert.Equal("VIEW", this["ZZVIEW_STATUS_CODE"]);
		}

		[Fact]
		public void NewTakesTheDefaultsAndTheExchangeRate()
		{
			Sql("UPDATE ZZDEFAULT SET DEFAULT_VALUE = 'EUR' WHERE FIELD_NAME = 'CCY_CODE'");
			// The number and remark posted with the ADDNEW event are expected to be cleared. The
			// currency comes from the edited ZZDEFAULT row, and for EUR the test expects a rate of
			// 1.085.
			Event("DEFAULT", "ADDNEW", "Txt_VQTHDTM_VQT_NO", "VQ0000000009", "Txt_VQTHDTM_VQT_ODTP_RMKS", "old");
			Assert.Equal("ADDNEW", this["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("", Field("VQT_NO"));
			Assert.Equal("VQ", Field("ODTP_CODE"));
			Assert.Equal("C01", Field("COMP_CODE"));
			Assert.Equal("EUR", Field("CCY_CODE"));
			Assert.Equal("1.085", Field("XCHG_RATE"));
			Assert.Equal("", Field("VQT_ODTP_RMKS"));
		}

		[Fact]
		public void AddNumbersStampsAndFillsTheVendorName()
		{
			AddNew("V01", "Txt_VQTHDTM_VQT_ODTP_RMKS", "first");
			Assert.Empty(Exceptions);
			Assert.Equal("VQ0000000001", Field("VQT_NO"));
			Assert.Equal("Draft", Field("ODTP_STATUS"));
			Assert.Equal("Acme Supplies Ltd.", this["Txt_VARIABLE_VEN_NAME01"]);
			Assert.Equal("ADMIN", Field("UZADD_USER"));
			Assert.Equal("HQ", Field("USECURITY_CODE1"));
			Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), Field("UZADD_DATE"));
			// Checks the stored row as well as the form: audit user and date, security code HQ
			// with right 50, Draft status, the remark and the request date.
			Assert.Equal(1, Sql("SELECT COUNT(*) FROM VQTHDTM WHERE VQT_NO = 'VQ0000000001' AND ZADD_USER = 'ADMIN' AND ZADD_DATE IS NOT NULL AND ZSECURITY_CODE1 = 'HQ' AND ZSECURITY_RIGHT = 50 AND ODTP_STATUS = 'Draft' AND VQT_ODTP_RMKS = 'first' AND VQT_REQ_DATE LIKE '2026-12-20%'"));

			// Numbers come from the ZZHDKEY counter for company C01 and type VQ, so the second
			// save gives VQ0000000002 and leaves LAST_NO at 2.
			Assert.Equal("VQ0000000002", AddNew("V02").Field("VQT_NO"));
			Assert.Equal(2, Sql("SELECT LAST_NO FROM ZZHDKEY WHERE COMP_CODE = 'C01' AND ODTP_CLASS_CODE = 'VQ' AND ODTP_CODE = 'VQ'"));
		}

		[Fact]
		public void AddRefusesMissingAndUnknownCodes()
		{
			Event("DEFAULT", "ADDNEW");
			// With every defaulted field blanked, one save reports all eight missing required
			// fields in the listed order, stays in ADDNEW and keeps the typed remark.
			Post("SAVE", "VIEW", "", "Txt_VQTHDTM_ODTP_CODE", "", "Txt_VQTHDTM_COMP_CODE", "", "Txt_VQTHDTM_CCY_CODE", "", "Txt_VQTHDTM_XCHG_RATE", "", "Txt_VQTHDTM_VQT_ODTP_RMKS", "typed");
			Assert.Equal(new[] { "ODTP_CODE DataMiss", "COMP_CODE DataMiss", "BUYER_CODE DataMiss", "VEN_CODE DataMiss", "VEN_TERM DataMiss", "VQT_REQ_DATE DataMiss", "CCY_CODE DataMiss", "XCHG_RATE DataMiss" }, Exceptions);
			Assert.Equal("ADDNEW", this["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("typed", Field("VQT_ODTP_RMKS"));

			// Every code here is unknown, and each gives DataNotFd with its value. Neither a
			// quotation nor a ZZHDKEY counter row is written, so a refused save takes no number.
			AddNew("V09", "Txt_VQTHDTM_ODTP_CODE", "XX", "Txt_VQTHDTM_COMP_CODE", "C09", "Txt_VQTHDTM_BUYER_CODE", "B09", "Txt_VQTHDTM_VEN_TERM", "NET99", "Txt_VQTHDTM_CCY_CODE", "GBP", "Txt_VQTHDTM_PTERM_CODE", "CIF", "Txt_VQTHDTM_SVIA_CODE", "RAIL");
			Assert.Equal(new[] { "ODTP_CODE DataNotFd XX", "COMP_CODE DataNotFd C09", "BUYER_CODE DataNotFd B09", "VEN_CODE DataNotFd V09", "VEN_TERM DataNotFd NET99", "CCY_CODE DataNotFd GBP", "PTERM_CODE DataNotFd CIF", "SVIA_CODE DataNotFd RAIL" }, Exceptions);
			Assert.Equal(0, Sql("SELECT COUNT(*) FROM VQTHDTM"));
			Assert.Equal(0, Sql("SELECT COUNT(*) FROM ZZHDKEY"));
		}

		[Fact]
		public void UpdateSavesOrRefusesPostedAndUnknown()
		{
			Quotation("VQ0000000001", "V01");
			Event("RETRIEVE", "UPDATE", "Txt_VQTHDTM_VQT_NO", "VQ0000000001");
			Assert.Equal("UPDATE", this["ZZVIEW_STATUS_CODE"]);
			Post("SAVE", "VIEW", "", "Txt_VQTHDTM_VEN_CODE", "V02", "Txt_VQTHDTM_VQT_ODTP_RMKS", "changed");
			Assert.Empty(Exceptions);
			Assert.Equal("Globex Trading Co.", this["Txt_VARIABLE_VEN_NAME01"]);
			Assert.Equal("ADMIN", Field("UZCHG_USER"));
			Assert.Equal(1, Sql("SELECT COUNT(*) FROM VQTHDTM WHERE VEN_CODE = 'V02' AND VQT_ODTP_RMKS = 'changed' AND ZCHG_USER = 'ADMIN' AND ZCHG_DATE IS NOT NULL"));

			// A status of 'A' makes the quotation count as posted, so the save is refused with
			// Posted and the remark stays 'changed'.
			Sql("UPDATE VQTHDTM SET ODTP_STATUS = 'A'");
			Event("RETRIEVE", "UPDATE", "Txt_VQTHDTM_VQT_NO", "VQ0000000001");
			Post("SAVE", "VIEW", "", "Txt_VQTHDTM_VQT_ODTP_RMKS", "again");
			Assert.Equal(new[] { "VQT_NO Posted VQ0000000001" }, Exceptions);
			Assert.Equal(1, Sql("SELECT COUNT(*) FROM VQTHDTM WHERE VQT_ODTP_RMKS = 'changed'"));

			Post("SAVE", "VIEW", "", "Txt_VQTHDTM_VQT_NO", "VQ0000000009");
			Assert.Equal(new[] { "VQT_NO DataNotFd VQ0000000009" }, Exceptions);
		}

		[Fact]
		public void DeleteRemovesTheLinesAndShowsTheNext()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V02");
			// VQ0000000001 gets two detail lines and one item line, and deleting it must also
			// remove them.
			Sql("INSERT INTO VQTDTLM VALUES ('VQ0000000001', 1), ('VQ0000000001', 2), ('VQ0000000002', 1); INSERT INTO VQTMITM VALUES ('VQ0000000001', 1), ('VQ0000000002', 1)");
			Event("RETRIEVE:FIRST", "VIEW");
			Post("DELETE", "VIEW");
			Assert.Empty(Exceptions);
			Assert.Equal("VQ0000000002", Field("VQT_NO"));
			Assert.Equal(0, Sql("SELECT COUNT(*) FROM VQTHDTM WHERE VQT_NO = 'VQ0000000001'") + Sql("SELECT COUNT(*) FROM VQTDTLM WHERE VQT_NO = 'VQ0000000001'") + Sql("SELECT COUNT(*) FROM VQTMITM WHERE VQT_NO = 'VQ0000000001'"));

			Sql("UPDATE VQTHDTM SET ODTP_STATUS = 'A'");
			Assert.Equal(new[] { "VQT_NO Posted VQ0000000002" }, Post("DELETE", "VIEW").Exceptions);
			// With VQTMITM renamed away, the delete fails with one SystemError. The total of 3
			// afterwards is the header, detail and item rows of VQ0000000002, so nothing of that
			// quotation may be left deleted.
			Sql("UPDATE VQTHDTM SET ODTP_STATUS = 'Draft'; ALTER TABLE VQTMITM RENAME TO VQTMITM_AWAY");
			Assert.StartsWith("UID02802A SystemError", Assert.Single(Post("DELETE", "VIEW").Exceptions));
			Sql("ALTER TABLE VQTMITM_AWAY RENAME TO VQTMITM");
			Assert.Equal(3, Sql("SELECT COUNT(*) FROM VQTHDTM") + Sql("SELECT COUNT(*) FROM VQTDTLM") + Sql("SELECT COUNT(*) FROM VQTMITM"));
		}

		[Fact]
		public void SearchGivesRowsThatPickUpTakes()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V02");
			Quotation("VQ0000000003", "V02");
			UID02802AM objModel = new UID02802AM();
			objModel.Trans = new StreamContext(ZZGeneral.DbName());
			objModel.ZZLOGON_ID = "ADMIN";
			objModel.Initialize();
			XEventArgs objArgs = new XEventArgs();
			objArgs.Top = 10;
			// T1/V1 and T2/V2 are column and value pairs: vendor V02 together with number text '3'
			// leaves only VQ0000000003 of the three quotations.
			objArgs.Data["T1"] = "VQTHDTM.VEN_CODE";
			objArgs.Data["V1"] = "V02";
			objArgs.Data["T2"] = "VQTHDTM.VQT_NO";
			objArgs.Data["V2"] = "3";
			Wxf objWxf = objModel.Search(objArgs, new UID02802AE()).Wxf;
			Assert.Single(objWxf.Rows);
			Assert.Equal("VQ0000000003", objWxf.Rows[0]["VQT_NO"]);
			// Adds VQ0000000004 to VQ0000000012 for V02, which makes eleven V02 quotations; with
			// the number filter cleared, all eleven come back under Top 11.
			for (int i = 4; i <= 12; i++)
			{
				Quotation("VQ" + i.ToString("D10"), "V02");
			}
			objArgs.Top = 11;
			objArgs.Data["V2"] = "";
			Assert.Equal(11, objModel.Search(objArgs, new UID02802AE()).Wxf.Rows.Count);

			// The PK_DATA of a search row, posted as the event options, is what RETRIEVE:PICKUP
			// uses to open that quotation.
			Event("RETRIEVE:PICKUP", "VIEW", "ZZEventOpts", (String)objWxf.Rows[0]["PK_DATA"]);
			Assert.Equal("VQ0000000003", Field("VQT_NO"));
		}

		[Fact]
		public void WithoutARightNothingChanges()
		{
			Quotation("VQ0000000001", "V01");
			// CLERK may only view, and GUEST has no rights at all, so GUEST gets NotAccessRight
			// and an empty form.
			Right("CLERK", "ACCESS");
			Right("GUEST");
			Open("ZZLiveBlock", "GUEST");
			Assert.Equal(new[] { "UID02802A NotAccessRight" }, Exceptions);
			Assert.Equal("", Field("VQT_NO"));

			Open("ZZLiveBlock", "CLERK", "ZZEventArgs", "RETRIEVE:FIRST", "ZZEventStatus", "VIEW");
			Assert.Equal("VQ0000000001", Field("VQT_NO"));
			Assert.Equal(new[] { "UID02802A NotUpdateRight" }, Post("SAVE", "VIEW", "", "ZZVIEW_STATUS_CODE", "UPDATE", "Txt_VQTHDTM_VQT_ODTP_RMKS", "changed").Exceptions);
			Assert.Equal(new[] { "UID02802A NotDeleteRight" }, Post("DELETE", "VIEW").Exceptions);
			Post("DEFAULT", "ADDNEW");
			Assert.Equal(new[] { "UID02802A NotAddnewRight" }, Post("SAVE", "VIEW", "", "Txt_VQTHDTM_BUYER_CODE", "B01", "Txt_VQTHDTM_VEN_CODE", "V01", "Txt_VQTHDTM_VEN_TERM", "NET30", "Txt_VQTHDTM_VQT_REQ_DATE", "2026-12-20").Exceptions);
			// Each refused action names its missing right, and this count shows that the seeded
			// remark was never changed.
			Assert.Equal(1, Sql("SELECT COUNT(*) FROM VQTHDTM WHERE VQT_ODTP_RMKS = 'remark of VQ0000000001'"));
		}

		[Fact]
		public void DataRightsShowAndChangeOnlyRowsWithTheUsersCodes()
		{
			// The data-right row limits BRANCH to rows with security code BR, so LAST and NEXT see
			// only VQ0000000001. Saving or deleting VQ0000000002 by number is refused as not
			// found, and its remark stays unchanged.
			Quotation("VQ0000000001", "V01", "Draft", "BR");
			Quotation("VQ0000000002", "V01", "Draft", "HQ");
			Right("BRANCH", "ACCESS", "UPDATE", "DELETE");
			Sql("INSERT INTO ZZDATARIGHT (TABLE_NAME, LOGON_ID, SECURITY_CODE1) VALUES ('VQTHDTM', 'BRANCH', 'BR')");
			Open("ZZLiveBlock", "BRANCH", "ZZEventArgs", "RETRIEVE:LAST", "ZZEventStatus", "VIEW");
			Assert.Equal("VQ0000000001", Field("VQT_NO"));
			Assert.Equal(new[] { "VQT_NO DataEOF DataEOF" }, Post("RETRIEVE:NEXT", "VIEW").Exceptions);

			Post("SAVE", "VIEW", "", "ZZVIEW_STATUS_CODE", "UPDATE", "Txt_VQTHDTM_VQT_NO", "VQ0000000002", "Txt_VQTHDTM_VQT_ODTP_RMKS", "changed");
			Assert.Equal(new[] { "VQT_NO DataNotFd" }, Exceptions);
			Post("DELETE", "VIEW", "", "Txt_VQTHDTM_VQT_NO", "VQ0000000002");
			Assert.Equal(new[] { "VQT_NO DataNotFd" }, Exceptions);
			Assert.Equal(1, Sql("SELECT COUNT(*) FROM VQTHDTM WHERE VQT_NO = 'VQ0000000002' AND VQT_ODTP_RMKS = 'remark of VQ0000000002'"));
		}

		[Fact]
		public void VerifyAndDefaultAList()
		{
			UID02802AM objModel = new UID02802AM();
			objModel.Trans = new StreamContext(ZZGeneral.DbName());
			objModel.ZZLOGON_ID = "ADMIN";
			objModel.Initialize();
			// Default fills a new entity, which is then completed by hand. Verify on the list is
			// expected to give it an exchange rate of 1 and no exceptions, and to give the empty
			// entity eight exceptions.
			UID02802AE objGood = objModel.Default(new List<UID02802AE> { new UID02802AE() })[0];
			objGood.BUYER_CODE = "B01";
			objGood.VEN_CODE = "V01";
			objGood.VEN_TERM = "NET30";
			objGood.VQT_REQ_DATE = new DateTime(2026, 12, 20);
			objGood.ATVT_CODE = "ADDNEW";
			UID02802AE objBad = new UID02802AE();
			objBad.ATVT_CODE = "ADDNEW";
			List<UID02802AE> objVerified = objModel.Verify(new List<UID02802AE> { objGood, objBad });
			Assert.Equal(1m, objVerified[0].XCHG_RATE);
			Assert.Empty(objVerified[0].Exceptions);
			Assert.Equal(8, objVerified[1].Exceptions.Count);
		}
	}
}
