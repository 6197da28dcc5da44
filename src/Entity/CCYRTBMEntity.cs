/*
 * Maps a row of CCYRTBM to an object holding a currency code and its exchange rate, each property
 * bound to its column by AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Currency (CCYRTBM)
	/// </summary>
	public class CCYRTBMEntity : EntityObject
	{
		#region Attribute Variables ----------
		private String _CCY_CODE = "";		/* PRIMARY KEY */
		/// <summary>
		/// A decimal, so the rate keeps exact base-ten digits; an unset rate reads 0.
		/// </summary>
		private decimal _XCHG_RATE = 0;
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "CCYRTBM", ColumnName="CCY_CODE")]
		public String CCY_CODE
		{
			get { return _CCY_CODE; }
			set { _CCY_CODE = value; }
		}

		[AttributeMapping(TableName = "CCYRTBM", ColumnName="XCHG_RATE")]
		public decimal XCHG_RATE
		{
			get { return _XCHG_RATE; }
			set { _XCHG_RATE = value; }
		}
		#endregion
	}
}
