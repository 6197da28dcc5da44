// Stand-in for the missing Ixlelin.Framework.UI: the page's state, its controls and the window
// that writes them out as one post-back form.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The page's state: what was set, else the request's value, else "".
	/// </summary>
	public class XStatus
	{
		private HttpRequest _Request;
		private Dictionary<String, String> _Values = new Dictionary<String, String>();

		public String this[String cKey]
		{
			get
			{
				String cValue;
				if (_Values.TryGetValue(cKey, out cValue))
				{
					return cValue;
				}
				return (_Request == null ? null : _Request[cKey]) ?? "";
			}
			set { _Values[cKey] = value ?? ""; }
		}

		/// <summary>
		/// The keys written back as hidden fields: the page's sign-in and the ones that were set.
		/// </summary>
		internal IEnumerable<String> Keys
		{
			get
			{
				List<String> objKeys = new List<String>(new String[] { "ZZLiveBlock", "LOGON_LANG" });
				objKeys.AddRange(_Values.Keys);
				return objKeys;
			}
		}

		public void OnInit(HttpContext objHttpContext)
		{
			_Request = objHttpContext.Request;
		}
	}

	/// <summary>
	/// Values kept per screen and key across post-backs, as hidden fields "ZZPanel|uid|key".
	/// </summary>
	public class WebPanels
	{
		private const String PREFIX = "ZZPanel|";
		private Dictionary<String, String> _Values = new Dictionary<String, String>();

		public String this[String cUID_CODE, String cKey]
		{
			get { String cValue; return _Values.TryGetValue(PREFIX + cUID_CODE + "|" + cKey, out cValue) ? cValue : ""; }
			set { _Values[PREFIX + cUID_CODE + "|" + cKey] = value ?? ""; }
		}

		public void setValue(String cUID_CODE, String cKey, String cValue)
		{
			this[cUID_CODE, cKey] = cValue;
		}

		public String getVContexts(String cUID_CODE, String cKey)
		{
			return this[cUID_CODE, cKey];
		}

		internal void OnInit(HttpContext objHttpContext)
		{
			foreach (System.Collections.Specialized.NameValueCollection objValues in new System.Collections.Specialized.NameValueCollection[] { objHttpContext.Request.QueryString, objHttpContext.Request.Form })
			{
				foreach (String cKey in objValues.AllKeys)
				{
					if (cKey != null && cKey.StartsWith(PREFIX))
					{
						_Values[cKey] = objValues[cKey];
					}
				}
			}
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			foreach (KeyValuePair<String, String> objValue in _Values)
			{
				Window.Hidden(objTextWriter, objValue.Key, objValue.Value);
			}
		}
	}

	/// <summary>
	/// A field of the form: editable when the view status is one of the comma-separated
	/// STATUS_CODE values, hidden for HIDDEN, else read-only.
	/// </summary>
	public class AComponent
	{
		public String Name { get; set; } = "";
		public String Text { get; set; } = "";
		public String Caption { get; set; } = "";
		public String OnBlurEvents { get; set; } = "";
		public String STATUS_CODE { get; set; } = "";
		public int Length { get; set; }
		public int Height { get; set; }
		public int Decimal_Point { get; set; }
		public int COLSPAN { get; set; } = 1;
		public int ROWSPAN { get; set; } = 1;
		public int Index { get; set; }
		public bool Compulsory { get; set; }
		public bool NEW_LINE { get; set; }
		public bool NEW_CELL { get; set; }
		public bool LINE_REVEAL { get; set; }

		internal bool Hidden
		{
			get { return STATUS_CODE == "HIDDEN"; }
		}

		internal bool Editable(String cVIEW_STATUS_CODE)
		{
			return cVIEW_STATUS_CODE != "" && Array.IndexOf(STATUS_CODE.Split(','), cVIEW_STATUS_CODE) >= 0;
		}

		internal virtual void Render(HtmlTextWriter objTextWriter, String cVIEW_STATUS_CODE)
		{
			if (Hidden)
			{
				Window.Hidden(objTextWriter, Name, Text);
				return;
			}
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			if (Length > 0)
			{
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.Size, Math.Min(Length, 40).ToString());
			}
			if (!Editable(cVIEW_STATUS_CODE))
			{
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			}
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Input);
			objTextWriter.RenderEndTag();
		}

		internal virtual String InputType
		{
			get { return "text"; }
		}
	}

	public class WebTextBox : AComponent
	{
		public WebBrowser Browser { get; set; }
		public String UGET_CODE { get; set; } = "";
	}

	public class WebDigitBox : AComponent
	{
	}

	public class WebFloatBox : AComponent
	{
	}

	public class WebHideBox : AComponent
	{
	}

	public class WebDateBox : AComponent
	{
		public String Title { get; set; } = "";

		internal override String InputType
		{
			get { return "date"; }
		}
	}

	public class WebMemoBox : AComponent
	{
		internal override void Render(HtmlTextWriter objTextWriter, String cVIEW_STATUS_CODE)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Cols, Length.ToString());
			if (!Editable(cVIEW_STATUS_CODE))
			{
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			}
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Textarea);
			objTextWriter.WriteEncodedText(Text);
			objTextWriter.RenderEndTag();
		}
	}

	public class WebCheckBox : AComponent
	{
		internal override void Render(HtmlTextWriter objTextWriter, String cVIEW_STATUS_CODE)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, "YES");
			if (Text == "YES")
			{
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
			}
			if (!Editable(cVIEW_STATUS_CODE))
			{
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "return false;");
			}
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Input);
			objTextWriter.RenderEndTag();
		}
	}

	/// <summary>
	/// Shows its Text only.
	/// </summary>
	public class WebCaption : AComponent
	{
		internal override void Render(HtmlTextWriter objTextWriter, String cVIEW_STATUS_CODE)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Span);
			objTextWriter.WriteEncodedText(Text);
			objTextWriter.RenderEndTag();
		}
	}

	/// <summary>
	/// The browse screen of a field; browse screens are other programs, so it only holds them.
	/// </summary>
	public class WebBrowser
	{
		public String UGET_CODE { get; set; } = "";
		public String Data_Viewer { get; set; } = "";
		public String ACTIVE_FIELD { get; set; } = "";
	}

	/// <summary>
	/// A select of keys; a hidden field holding the first key when HIDDEN.
	/// </summary>
	public class WebOption : AComponent
	{
		private List<String[]> _Options = new List<String[]>();

		public String VIEW_STATUS_CODE { get; set; } = "";
		public String VIEW_STAGEU_CODE { get; set; } = "";

		public void Add(String cKey, String cCaption)
		{
			_Options.Add(new String[] { cKey, cCaption });
		}

		internal override void Render(HtmlTextWriter objTextWriter, String cVIEW_STATUS_CODE)
		{
			if (Hidden)
			{
				Window.Hidden(objTextWriter, Name, Text != "" || _Options.Count == 0 ? Text : _Options[0][0]);
				return;
			}
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Select);
			foreach (String[] objOption in _Options)
			{
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, objOption[0]);
				if (objOption[0] == Text)
				{
					objTextWriter.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
				}
				objTextWriter.RenderBeginTag(HtmlTextWriterTag.Option);
				objTextWriter.WriteEncodedText(objOption[1]);
				objTextWriter.RenderEndTag();
			}
			objTextWriter.RenderEndTag();
		}
	}

	/// <summary>
	/// The search text, with its column option and a button that looks up.
	/// </summary>
	public class WebLookup : AComponent
	{
		public WebLookup()
		{
			Name = "Txt_Quick_Lookup";
			STATUS_CODE = "VIEW";
		}

		public String UGET_CODE { get; set; } = "";
		public String DbName { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebOption XWebOption { get; set; } = new WebOption();

		internal override void Render(HtmlTextWriter objTextWriter, String cVIEW_STATUS_CODE)
		{
			XWebOption.Render(objTextWriter, cVIEW_STATUS_CODE);
			base.Render(objTextWriter, cVIEW_STATUS_CODE);
			Window.Button(objTextWriter, "Lookup", "RETRIEVE:LOOKUP", "VIEW", "");
		}
	}

	/// <summary>
	/// Buttons, each a ZZBUTTON row (CAPTION, EVENT_ARGS, EVENT_STATUS).
	/// </summary>
	public class WebBTNS
	{
		public List<VContexts> Buttons { get; private set; } = new List<VContexts>();

		internal void Render(HtmlTextWriter objTextWriter)
		{
			foreach (VContexts objButton in Buttons)
			{
				Window.Button(objTextWriter, objButton.getValue("CAPTION"), objButton.getValue("EVENT_ARGS"), objButton.getValue("EVENT_STATUS"), "");
			}
		}
	}

	public class XForm
	{
		public String UID_CODE { get; set; } = "";
		public String DbName { get; set; } = "";
		internal List<AComponent> Objects { get; private set; } = new List<AComponent>();
		internal List<AComponent> AuthObjects { get; private set; } = new List<AComponent>();
		internal List<VContexts> Depends { get; private set; } = new List<VContexts>();

		public void AddObject(AComponent objComponent)
		{
			Objects.Add(objComponent);
		}

		/// <summary>
		/// A caption shown with the audit data.
		/// </summary>
		public void AuthObject(AComponent objComponent)
		{
			AuthObjects.Add(objComponent);
		}

		public void AddXDepend(List<VContexts> objDepends)
		{
			Depends.AddRange(objDepends);
		}
	}

	/// <summary>
	/// The list panel: the first PageSize rows of the statement USQL_CODE; a row picks its
	/// quotation, and the row equal to Pointer_Value is marked.
	/// </summary>
	public class WebCellsPanel : BLogic
	{
		private List<String[]> _Clauses = new List<String[]>();

		public String ZZMUKI_EDITION { get; set; } = "";
		public String Name { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String USQL_CODE { get; set; } = "";
		public String STATUS_CODE { get; set; } = "";
		public String DbName { get; set; } = "";
		public String VIEW_STATUS { get; set; } = "";
		public String VIEW_STATUS_CODE { get; set; } = "";
		public String VIEW_STAGEU_CODE { get; set; } = "";
		public String ZZEventArgs { get; set; } = "";
		public String Pointer_Value { get; set; } = "";
		public int PageSize { get; set; }
		public bool IsRender { get; set; }
		public bool WxfLook_Up { get; set; }
		public Wxf Wxf { get; private set; } = new Wxf();

		public void OnInit(HttpContext objHttpContext)
		{
			VIEW_STATUS = objHttpContext.Request[Name + "_VIEW_STATUS"] ?? "";
		}

		public void AddXWhereClause(String cKind, String cColumns, String cValue)
		{
			_Clauses.Add(new String[] { cKind, cColumns, cValue });
		}

		public void Process()
		{
			ZZSQLStatement objStatement = new ZZSQLStatement();
			objStatement.Trans = Trans;
			objStatement.UID_CODE = UID_CODE;
			objStatement.Restrict = PageSize;
			objStatement.Process(USQL_CODE);
			foreach (String[] objClause in _Clauses)
			{
				objStatement.oZZQLite.AddXWhereClause(objClause[0], objClause[1], objClause[2]);
			}
			objStatement.oZZQLite.Make();
			QueryRows objRows = new QueryRows(Trans);
			objRows.CommandText = objStatement.oZZQLite.SQLStatement;
			objRows.Top = PageSize;
			objRows.Open();
			Wxf = new Wxf();
			Wxf.XDeclareStart();
			objStatement.oZZQLite.AttributeMappings.ForEach(Wxf.XDeclare);
			Wxf.XDeclareFinal();
			for (; !objRows.EOF; objRows.MoveNext())
			{
				List<String> objKeys = new List<String>();
				Wxf.AddNew();
				for (int i = 0; i < Wxf.Columns.Count; i++)
				{
					Wxf[Wxf.Columns[i].Name] = objRows[i];
					if (Trans.KeyColumns(Wxf.Columns[i].TableName).Contains(Wxf.Columns[i].ColumnName))
					{
						objKeys.Add(Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(Wxf.Columns[i].ColumnName + "=" + objRows[i]));
					}
				}
				Wxf.PK_DATA = String.Join("|", objKeys);
				Wxf.Update();
			}
			objRows.Close();
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			Window.Hidden(objTextWriter, Name + "_VIEW_STATUS", VIEW_STATUS);
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Class, "list");
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Table);
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
			foreach (AttributeMapping objColumn in Wxf.Columns)
			{
				objTextWriter.RenderBeginTag(HtmlTextWriterTag.Th);
				objTextWriter.WriteEncodedText(objColumn.Name);
				objTextWriter.RenderEndTag();
			}
			objTextWriter.RenderEndTag();
			foreach (Dictionary<String, Object> objRow in Wxf.Rows)
			{
				String cPK_DATA = (String)objRow["PK_DATA"];
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, Window.Submit("RETRIEVE:PICKUP", "VIEW", cPK_DATA));
				if (cPK_DATA == Pointer_Value)
				{
					objTextWriter.AddAttribute(HtmlTextWriterAttribute.Class, "current");
				}
				objTextWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
				foreach (AttributeMapping objColumn in Wxf.Columns)
				{
					objTextWriter.RenderBeginTag(HtmlTextWriterTag.Td);
					objTextWriter.WriteEncodedText(Convert.ToString(objRow[objColumn.Name]));
					objTextWriter.RenderEndTag();
				}
				objTextWriter.RenderEndTag();
			}
			objTextWriter.RenderEndTag();
		}
	}

	/// <summary>
	/// The page: a post-back form with the hidden state, the toolbar, the lookup, the fields in
	/// Index order, the audit captions, the exceptions of the last event and the list panel.
	/// </summary>
	public class Window
	{
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private XForm _Form = new XForm();
		private WebCellsPanel _WxfPanel;
		private WebBTNS _ToolBar = new WebBTNS();

		public StreamContext Trans { get; set; }
		public String DbName { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";
		public String LOGON_LANG { get; set; } = "";
		public String UID_CODE { get; set; } = "";
		public String Template { get; set; } = "";
		public String VIEW_STATUS_CODE { get; set; } = "";
		public String VIEW_STAGEU_CODE { get; set; } = "";
		public XStatus WindowsStatus { get; set; } = new XStatus();
		public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

		public void AddPanels(WebPanels objPanels)
		{
			_Panels = objPanels;
		}

		public void AddLookUp(WebLookup objLookup)
		{
			_Lookup = objLookup;
		}

		public void AddWebForm(XForm objForm)
		{
			_Form = objForm;
		}

		public void AddWxfPanel(WebCellsPanel objPanel)
		{
			_WxfPanel = objPanel;
		}

		public void AddToolBar(WebBTNS objToolBar)
		{
			_ToolBar = objToolBar;
		}

		/// <summary>
		/// Each control of the form, the lookup and its option takes the request's value of its
		/// Name when the request carries one.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			List<AComponent> objControls = new List<AComponent>(_Form.Objects);
			if (_Lookup != null)
			{
				objControls.Add(_Lookup);
				objControls.Add(_Lookup.XWebOption);
			}
			foreach (AComponent objControl in objControls)
			{
				String cValue = objHttpContext.Request[objControl.Name];
				if (cValue != null)
				{
					objControl.Text = cValue;
				}
			}
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, "ZZForm");
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, "ZZForm");
			objTextWriter.AddAttribute("method", "post");
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Form);
			foreach (String cKey in WindowsStatus.Keys)
			{
				Hidden(objTextWriter, cKey, WindowsStatus[cKey]);
			}
			foreach (String cKey in new String[] { "ZZEventArgs", "ZZEventStatus", "ZZEventOpts", "ZZEventStage" })
			{
				Hidden(objTextWriter, cKey, "");
			}
			Hidden(objTextWriter, "IsPostBack", "YES");
			_Panels.Render(objTextWriter);
			Block(objTextWriter, "toolbar");
			_ToolBar.Render(objTextWriter);
			objTextWriter.RenderEndTag();
			if (_Lookup != null)
			{
				Block(objTextWriter, "lookup");
				_Lookup.Render(objTextWriter, "VIEW");
				objTextWriter.RenderEndTag();
			}
			List<AComponent> objFields = _Form.Objects.FindAll(delegate(AComponent objControl) { return !objControl.Hidden; });
			objFields.Sort(delegate(AComponent objA, AComponent objB) { return objA.Index.CompareTo(objB.Index); });
			foreach (AComponent objControl in _Form.Objects.FindAll(delegate(AComponent objHidden) { return objHidden.Hidden; }))
			{
				objControl.Render(objTextWriter, VIEW_STATUS_CODE);
			}
			Fields(objTextWriter, "form", objFields);
			Fields(objTextWriter, "audit", _Form.AuthObjects);
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Class, "exceptions");
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (LogisticException objException in Exceptions)
			{
				objTextWriter.RenderBeginTag(HtmlTextWriterTag.Li);
				objTextWriter.WriteEncodedText(objException.Name + " " + objException.Logistic + " " + objException.Refx);
				objTextWriter.RenderEndTag();
			}
			objTextWriter.RenderEndTag();
			if (_WxfPanel != null)
			{
				_WxfPanel.Render(objTextWriter);
			}
			objTextWriter.RenderEndTag();
		}

		/// <summary>
		/// A table of captioned fields; NEW_LINE starts a row.
		/// </summary>
		private void Fields(HtmlTextWriter objTextWriter, String cClass, List<AComponent> objFields)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Class, cClass);
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Table);
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
			for (int i = 0; i < objFields.Count; i++)
			{
				if (objFields[i].NEW_LINE && i > 0)
				{
					objTextWriter.RenderEndTag();
					objTextWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
				}
				objTextWriter.RenderBeginTag(HtmlTextWriterTag.Th);
				objTextWriter.WriteEncodedText(objFields[i].Caption + (objFields[i].Compulsory ? " *" : ""));
				objTextWriter.RenderEndTag();
				objTextWriter.AddAttribute(HtmlTextWriterAttribute.Colspan, objFields[i].COLSPAN.ToString());
				objTextWriter.RenderBeginTag(HtmlTextWriterTag.Td);
				objFields[i].Render(objTextWriter, VIEW_STATUS_CODE);
				objTextWriter.RenderEndTag();
			}
			objTextWriter.RenderEndTag();
			objTextWriter.RenderEndTag();
		}

		private static void Block(HtmlTextWriter objTextWriter, String cClass)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Class, cClass);
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);
		}

		internal static void Hidden(HtmlTextWriter objTextWriter, String cName, String cValue)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, cName);
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, cValue);
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Input);
			objTextWriter.RenderEndTag();
		}

		internal static void Button(HtmlTextWriter objTextWriter, String cCaption, String cArgs, String cStatus, String cOpts)
		{
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			objTextWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, Submit(cArgs, cStatus, cOpts));
			objTextWriter.RenderBeginTag(HtmlTextWriterTag.Button);
			objTextWriter.WriteEncodedText(cCaption);
			objTextWriter.RenderEndTag();
		}

		/// <summary>
		/// The script that posts an event: the page's ZZSubmit(args, status, opts).
		/// </summary>
		internal static String Submit(String cArgs, String cStatus, String cOpts)
		{
			return "ZZSubmit('" + HttpUtility.JavaScriptStringEncode(cArgs) + "','" + HttpUtility.JavaScriptStringEncode(cStatus) + "','" + HttpUtility.JavaScriptStringEncode(cOpts) + "')";
		}
	}
}
