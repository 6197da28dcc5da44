// Stand-in for the missing Ixlelin.Framework.Util: conversions, request values and the settings.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public class ZZGeneral
	{
		/// <summary>
		/// Read once, as the application's settings do not change while it runs.
		/// </summary>
		private static readonly String _DbName = ConfigurationManager.AppSettings["DbName"] ?? "";

		public static String Base64Encoder(String cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}

		public static String DbName()
		{
			return _DbName;
		}

		/// <summary>
		/// The current request's value of cName, "" when it has none.
		/// </summary>
		public static String XRequest(String cName)
		{
			return HttpContext.Current == null ? "" : HttpContext.Current.Request[cName] ?? "";
		}
	}

	/// <summary>
	/// Invariant conversions between the page's texts and the entities' values; blank or
	/// malformed text gives 0 or DateTime.MinValue.
	/// </summary>
	public class XConvert : Ixlelin.Framework.Business.BLogic
	{
		public String ToString(String cValue)
		{
			return cValue ?? "";
		}

		public String ToString(int nValue)
		{
			return nValue.ToString(CultureInfo.InvariantCulture);
		}

		public String ToString(decimal nValue)
		{
			return nValue.ToString(CultureInfo.InvariantCulture);
		}

		public String ToString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		public String ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public int ToInt(String cValue)
		{
			int nValue;
			return int.TryParse(cValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
		}

		public decimal ToDecimal(String cValue)
		{
			decimal nValue;
			return decimal.TryParse(cValue, NumberStyles.Number, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
		}

		public DateTime ToDateTime(String cValue)
		{
			DateTime dValue;
			return DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue) ? dValue : DateTime.MinValue;
		}
	}

	/// <summary>
	/// Splits "item|item|..." where each item is a NAME=value pair, or the Base64 of one.
	/// </summary>
	public class Spliter
	{
		private String _Text;
		private Dictionary<String, String> _Items = new Dictionary<String, String>();

		public Spliter(String cText)
		{
			_Text = cText ?? "";
		}

		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }

		public Object this[String cName]
		{
			get { String cValue; return _Items.TryGetValue(cName, out cValue) ? cValue : null; }
		}

		public void Split()
		{
			foreach (String cItem in _Text.Split(Separator))
			{
				String cPair = cItem;
				if (DecodeBase64)
				{
					try
					{
						cPair = Encoding.UTF8.GetString(Convert.FromBase64String(cItem));
					}
					catch (FormatException)
					{
						continue;
					}
				}
				int nAt = cPair.IndexOf(Separatorb);
				if (nAt > 0)
				{
					_Items[cPair.Substring(0, nAt)] = cPair.Substring(nAt + 1);
				}
			}
		}
	}
}
