using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02802A.Tests
{
	/// <summary>
	/// Drives UID02802AUI as the page does (OnInit with a request, Process, Render) against a
	/// fresh database made from the two .sql files.
	/// </summary>
	public class Page
	{
		public static readonly String DbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ZZGeneral.DbName());

		public Page()
		{
			File.Delete(DbPath);
			Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UID02802A.sql"))
				+ File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "framework.sql")));
		}

		public String Html { get; private set; } = "";

		/// <summary>
		/// A quotation as the screen would store it, with its security code.
		/// </summary>
		public static void Quotation(String cVQT_NO, String cVEN_CODE, String cSTATUS = "Draft", String cCODE1 = "HQ")
		{
			Sql("INSERT INTO VQTHDTM (VQT_NO, ODTP_STATUS, ODTP_CODE, COMP_CODE, BUYER_CODE, VEN_CODE, VEN_TERM, VQT_REQ_DATE, CCY_CODE, XCHG_RATE, VQT_ODTP_RMKS, ZSECURITY_CODE1) "
				+ "VALUES (@p0, @p2, 'VQ', 'C01', 'B01', @p1, 'NET30', '2026-12-01', 'USD', 1, 'remark of ' || @p0, @p3)", cVQT_NO, cVEN_CODE, cSTATUS, cCODE1);
		}

		public static int Sql(String cSql, params Object[] objArgs)
		{
			using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + DbPath))
			{
				objConnection.Open();
				SqliteCommand objCommand = objConnection.CreateCommand();
				objCommand.CommandText = cSql;
				for (int i = 0; i < objArgs.Length; i++)
				{
					objCommand.Parameters.AddWithValue("@p" + i, objArgs[i]);
				}
				return cSql.TrimStart().StartsWith("SELECT") ? Convert.ToInt32(objCommand.ExecuteScalar()) : objCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// A request with these name/value pairs, as the page runs it.
		/// </summary>
		public Page Open(params String[] cPairs)
		{
			List<String> objQuery = new List<String>();
			for (int i = 0; i < cPairs.Length; i += 2)
			{
				objQuery.Add(HttpUtility.UrlEncode(cPairs[i]) + "=" + HttpUtility.UrlEncode(cPairs[i + 1]));
			}
			HttpContext.Current = new HttpContext(new HttpRequest("UID02802A.aspx", "http://127.0.0.1/UID02802A.aspx", String.Join("&", objQuery)), new HttpResponse(new StringWriter()));
			UID02802AUI objUI = new UID02802AUI();
			objUI.OnInit(HttpContext.Current);
			objUI.Process();
			StringWriter objWriter = new StringWriter();
			objUI.Render(new HtmlTextWriter(objWriter));
			Html = objWriter.ToString();
			HttpContext.Current = null;
			return this;
		}

		/// <summary>
		/// Posts the form back as a button does, with every field as rendered unless changed.
		/// </summary>
		public Page Post(String cArgs, String cStatus, String cOpts = "", params String[] cChanges)
		{
			Dictionary<String, String> objFields = new Dictionary<String, String>();
			foreach (Match objInput in Regex.Matches(Html, "<(?:input|textarea) (?:type=\"[^\"]*\" )?name=\"([^\"]*)\"(?: value=\"([^\"]*)\")?[^>]*>(?:([^<]*)</textarea>)?"))
			{
				objFields[HttpUtility.HtmlDecode(objInput.Groups[1].Value)] = HttpUtility.HtmlDecode(objInput.Groups[2].Value + objInput.Groups[3].Value);
			}
			objFields["ZZEventArgs"] = cArgs;
			objFields["ZZEventStatus"] = cStatus;
			objFields["ZZEventOpts"] = cOpts;
			for (int i = 0; i < cChanges.Length; i += 2)
			{
				objFields[cChanges[i]] = cChanges[i + 1];
			}
			List<String> objPairs = new List<String>();
			foreach (KeyValuePair<String, String> objField in objFields)
			{
				objPairs.Add(objField.Key);
				objPairs.Add(objField.Value);
			}
			return Open(objPairs.ToArray());
		}

		/// <summary>
		/// The value of a field of the form, a hidden field or a caption.
		/// </summary>
		public String this[String cName]
		{
			get
			{
				Match objMatch = Regex.Match(Html, "name=\"" + Regex.Escape(cName) + "\"(?: value=\"([^\"]*)\")?[^>]*>(?:([^<]*)</textarea>)?|<span id=\"" + Regex.Escape(cName) + "\">([^<]*)<");
				return objMatch.Success ? HttpUtility.HtmlDecode(objMatch.Groups[1].Value + objMatch.Groups[2].Value + objMatch.Groups[3].Value) : null;
			}
		}

		public String Field(String cColumn)
		{
			return this["Txt_VQTHDTM_" + cColumn];
		}

		public List<String> Exceptions
		{
			get { return Texts("<li>([^<]*)</li>"); }
		}

		/// <summary>
		/// The PK_DATA of each row of the list panel.
		/// </summary>
		public List<String> ListKeys
		{
			get { return Texts("RETRIEVE:PICKUP&#39;,&#39;VIEW&#39;,&#39;([^&]*)&#39;"); }
		}

		/// <summary>
		/// The first cell of the list row marked as the current quotation.
		/// </summary>
		public String Current
		{
			get { return Regex.Match(Html, "class=\"current\">\\s*<td>([^<]*)<").Groups[1].Value; }
		}

		public List<String> Buttons
		{
			get { return Texts(">(\\w+)</button>"); }
		}

		private List<String> Texts(String cPattern)
		{
			List<String> objTexts = new List<String>();
			foreach (Match objMatch in Regex.Matches(Html, cPattern))
			{
				objTexts.Add(HttpUtility.HtmlDecode(objMatch.Groups[1].Value).Trim());
			}
			return objTexts;
		}
	}
}
