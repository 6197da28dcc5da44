/*
 * Walks the quotation screen as a user works it, through the inherited Page helpers. Each test
 * opens the screen and then posts the rendered form back event by event, so every step sees the
 * fields of the previous response plus the listed changes. The assertions read captions, toolbar
 * buttons, readonly markers, list rows and exception items from the HTML. Together they check what
 * each view status offers, and how rights, settings and returning to the tab change the page.
 */
using System;
using Xunit;

namespace UID02802A.Tests
{
	/// <summary>
	/// The screen as a user works it: each event posts the rendered form back.
	/// </summary>
	public class ScreenTests : Page
	{
		[Fact]
		public void OpenShowsTheFormToolbarLookupListAndCustomField()
		{
			Quotation("VQ0000000001", "V01");
			Open("ZZLiveBlock", "DEMO");
			Assert.Contains("<th>Quotation No.</th>", Html);
			Assert.Contains("<th>Vendor *</th>", Html);
			// The custom field CDF_CUST_REF is rendered as its own captioned text input.
			Assert.Contains("<th>Customer reference</th><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_CUST_REF\"", Html);
			Assert.Contains("<th>Security Code 1</th>", Html);
			Assert.Equal("UID02802A", this["Txt_VQTHDTM_XUID_CODE"]);
			Assert.Equal(new[] { "First", "Previous", "Next", "Last", "New", "Edit", "Save", "Delete", "Cancel", "Lookup" }, Buttons);
			Assert.Equal("ZZLOOKUP_ANY_COLUMN", this["Txt_Quick_Field"]);
			Assert.Equal("", this["Txt_Quick_Lookup"]);
			Assert.Single(ListKeys);
			// In VIEW, with a quotation shown, all ten buttons appear and the buyer is readonly.
			Assert.Contains("name=\"Txt_VQTHDTM_BUYER_CODE\" value=\"B01\" size=\"8\" readonly", Html);

			Post("DEFAULT", "ADDNEW");
			// ADDNEW drops Edit and Delete, the document type becomes editable, and the
			// still-unassigned number stays readonly.
			Assert.Equal(new[] { "First", "Previous", "Next", "Last", "New", "Save", "Cancel", "Lookup" }, Buttons);
			Assert.Contains("name=\"Txt_VQTHDTM_ODTP_CODE\" value=\"VQ\" size=\"8\" />", Html);
			Assert.Contains("name=\"Txt_VQTHDTM_VQT_NO\" value=\"\" size=\"12\" readonly", Html);

			Post("RETRIEVE:FIRST", "VIEW");
			// In UPDATE this flips: the document type is readonly and the buyer is editable.
			Post("RETRIEVE", "UPDATE");
			Assert.Contains("name=\"Txt_VQTHDTM_ODTP_CODE\" value=\"VQ\" size=\"8\" readonly", Html);
			Assert.Contains("name=\"Txt_VQTHDTM_BUYER_CODE\" value=\"B01\" size=\"8\" />", Html);

			// With ZZLOOKUP_ANY_COLUMN set to NO, the quick lookup becomes a column select without
			// the any-column choice.
			Sql("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
			Open("ZZLiveBlock", "DEMO");
			Assert.Contains("<select name=\"Txt_Quick_Field\">", Html);
			Assert.DoesNotContain("ZZLOOKUP_ANY_COLUMN", Html);
		}

		[Fact]
		public void AuditCaptionsNeedTheSecurityCodeRight()
		{
			Sql("INSERT INTO ZZLIVEBLOCK VALUES ('CLERK', 'CLERK', 'en'); INSERT INTO ZZDOCSRIGHT VALUES ('UID02802A', 'CLERK', 'ACCESS')");
			Open("ZZLiveBlock", "CLERK");
			Assert.Empty(Exceptions);
			// CLERK holds only ACCESS, so the page opens without errors but omits the security
			// code and audit captions; the hidden screen code is still rendered.
			Assert.DoesNotContain("Security Code 1", Html);
			Assert.DoesNotContain("Added By", Html);
			Assert.Equal("UID02802A", this["Txt_VQTHDTM_XUID_CODE"]);
		}

		[Fact]
		public void UnknownSignInHasNoRights()
		{
			Quotation("VQ0000000001", "V01");
			// NOBODY has no ZZLIVEBLOCK row, and the test expects the same refusal as a sign-in
			// without rights.
			Open("ZZLiveBlock", "NOBODY");
			Assert.Equal(new[] { "UID02802A NotAccessRight" }, Exceptions);
			Assert.Equal("", this["Txt_VQTHDTM_VQT_NO"]);
			Assert.DoesNotContain("Security Code 1", Html);
		}

		[Fact]
		public void NewSaveEditDeleteAndCancel()
		{
			Open("ZZLiveBlock", "DEMO").Post("DEFAULT", "ADDNEW");
			Post("SAVE", "VIEW", "", "Txt_VQTHDTM_VEN_CODE", "V01", "Txt_VQTHDTM_VEN_TERM", "NET30", "Txt_VQTHDTM_VQT_REQ_DATE", "2026-12-20");
			// Only the buyer is missing, and the typed vendor and date survive in the form, so the
			// next post needs to add just the buyer.
			Assert.Equal(new[] { "BUYER_CODE DataMiss" }, Exceptions);
			Assert.Equal("V01", this["Txt_VQTHDTM_VEN_CODE"]);
			Assert.Equal("2026-12-20", this["Txt_VQTHDTM_VQT_REQ_DATE"]);

			Post("SAVE", "VIEW", "", "Txt_VQTHDTM_BUYER_CODE", "B01");
			Assert.Empty(Exceptions);
			Assert.Equal("VQ0000000001", this["Txt_VQTHDTM_VQT_NO"]);
			Assert.Equal("VIEW", this["ZZVIEW_STATUS_CODE"]);
			// After the save, the list panel marks the new quotation as its current row.
			Assert.Equal("VQ0000000001", Current);

			Post("RETRIEVE", "UPDATE").Post("SAVE", "VIEW", "", "Txt_VQTHDTM_VQT_ODTP_RMKS", "first quotation");
			Assert.Equal("first quotation", this["Txt_VQTHDTM_VQT_ODTP_RMKS"]);
			Assert.Equal("ADMIN", this["Txt_VQTHDTM_UZCHG_USER"]);

			Post("DELETE", "VIEW");
			Assert.Empty(ListKeys);
			Assert.Equal(0, Sql("SELECT COUNT(*) FROM VQTHDTM"));

			Quotation("VQ0000000005", "V02");
			// Cancelling a new quotation shows VQ0000000005, the only quotation left.
			Post("DEFAULT", "ADDNEW").Post("RETRIEVE:CANCEL", "VIEW");
			Assert.Equal("VQ0000000005", this["Txt_VQTHDTM_VQT_NO"]);
		}

		[Fact]
		public void PickAQuotationFromTheList()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V02");
			Open("ZZLiveBlock", "DEMO");
			Assert.Equal("VQ0000000001", this["Txt_VQTHDTM_VQT_NO"]);
			Post("RETRIEVE:PICKUP", "VIEW", ListKeys[1]);
			Assert.Equal("VQ0000000002", this["Txt_VQTHDTM_VQT_NO"]);
			Assert.Equal("VQ0000000002", Current);
		}

		[Fact]
		public void ComingBackToTheTabRestoresIt()
		{
			Quotation("VQ0000000001", "V01");
			Quotation("VQ0000000002", "V02");
			Quotation("VQ0000000003", "V02");
			Open("ZZLiveBlock", "DEMO");
			// The ZZPanel|UID02802A| fields hold the tab's lookup value, column, stage and
			// quotation. ACTIVETAB restores each of them, and the V02 lookup leaves two list rows.
			Post("RETRIEVE:ACTIVETAB", "VIEW", "", "ZZPanel|UID02802A|lookup", "V02", "ZZPanel|UID02802A|column", "VQTHDTM.VEN_CODE",
				"ZZPanel|UID02802A|stage", "S2", "ZZPanel|UID02802A|XVQT_NO", "VQ0000000003");
			Assert.Equal("VQ0000000003", this["Txt_VQTHDTM_VQT_NO"]);
			Assert.Equal("V02", this["Txt_Quick_Lookup"]);
			Assert.Equal("VQTHDTM.VEN_CODE", this["Txt_Quick_Field"]);
			Assert.Equal("S2", this["Txt_VQTHDTM_USTAGE_CODE"]);
			Assert.Equal("S2", this["ZZPanel|UID02802A|stage"]);
			Assert.Equal(2, ListKeys.Count);
		}

		[Fact]
		public void UserDefinedEventReachesTheModel()
		{
			Quotation("VQ0000000001", "V01");
			// PRINT:ALL is not a toolbar event, and the test expects it to pass without
			// exceptions, keeping UPDATE and the current quotation.
			Open("ZZLiveBlock", "DEMO").Post("PRINT:ALL", "UPDATE");
			Assert.Empty(Exceptions);
			Assert.Equal("UPDATE", this["ZZVIEW_STATUS_CODE"]);
			Assert.Equal("VQ0000000001", this["Txt_VQTHDTM_VQT_NO"]);
		}
	}
}
