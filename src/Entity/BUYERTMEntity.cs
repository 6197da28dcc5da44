/*
 * Maps one row of the BUYERTM table to an object whose only attribute is the buyer code, bound to
 * its column by AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Buyer (BUYERTM)
	/// </summary>
	public class BUYERTMEntity : EntityObject
	{
		#region Attribute Variables ----------
		/// <summary>
		/// Empty, not null, until a value is set.
		/// </summary>
		private String _BUYER_CODE = "";		/* PRIMARY KEY */
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "BUYERTM", ColumnName="BUYER_CODE")]
		public String BUYER_CODE
		{
			get { return _BUYER_CODE; }
			set { _BUYER_CODE = value; }
		}
		#endregion
	}
}
