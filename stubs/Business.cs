// Stand-in for the missing Ixlelin.Framework.Business: the model's base and the page's events.
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// What a piece of business logic works with: the request's transaction and its user.
	/// </summary>
	public class BLogic
	{
		public StreamContext Trans { get; set; }
		public String ZZLiveBlock { get; set; } = "";
		public String ZZLOGON_ID { get; set; } = "";
	}

	public class XEventArgs
	{
		public String UDEF_CODE { get; set; } = "";
		public String Events { get; set; } = "";
		public String STATUS_CODE { get; set; } = "";
		public String Sender { get; set; } = "";
		/// <summary>
		/// How many rows at the most; 0 reads all.
		/// </summary>
		public int Top { get; set; }
		public VContexts Data { get; private set; } = new VContexts();
	}

	/// <summary>
	/// A page's action: Process dispatches ZZEventArgs ("ACTION" or "ACTION:code") to its handler.
	/// </summary>
	public abstract class BaseAction
	{
		public StreamContext Trans { get; set; }
		public String DbName { get; set; } = "";
		public String ZZEventArgs { get; set; } = "";
		public String ZZVIEW_STATUS_CODE { get; set; } = "";

		public virtual void OnRetrieve(String cDefined_Code)
		{
		}

		public virtual void OnDefault()
		{
		}

		public virtual void OnAddNew()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public virtual void OnDelete()
		{
		}

		public virtual void OnUserDef(String cAction_Code, String cDefined_Code)
		{
		}

		public virtual void OnInit(HttpContext objHttpContext)
		{
		}

		public virtual void Render(HtmlTextWriter objTextWriter)
		{
		}

		public virtual void Process()
		{
			String cEvent = ZZEventArgs ?? "";
			int nAt = cEvent.IndexOf(':');
			String cAction = nAt < 0 ? cEvent : cEvent.Substring(0, nAt);
			String cCode = nAt < 0 ? "" : cEvent.Substring(nAt + 1);
			switch (cAction)
			{
				case "":
				case "RETRIEVE":
					OnRetrieve(cCode);
					break;
				case "DEFAULT":
					OnDefault();
					break;
				case "SAVE":
					if (ZZVIEW_STATUS_CODE == "ADDNEW")
					{
						OnAddNew();
					}
					else if (ZZVIEW_STATUS_CODE == "UPDATE")
					{
						OnUpdate();
					}
					break;
				case "DELETE":
					OnDelete();
					break;
				default:
					OnUserDef(cAction, cCode);
					break;
			}
		}
	}
}
