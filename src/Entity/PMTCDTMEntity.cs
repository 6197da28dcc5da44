/*
 * Maps one row of PMTCDTM to an object holding only its payment code, bound to the column by
 * AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Payment term (PMTCDTM)
	/// </summary>
	public class PMTCDTMEntity : EntityObject
	{
		#region Attribute Variables ----------
		/// <summary>
		/// Empty, not null, until a value is set.
		/// </summary>
		private String _PMT_CODE = "";		/* PRIMARY KEY */
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "PMTCDTM", ColumnName="PMT_CODE")]
		public String PMT_CODE
		{
			get { return _PMT_CODE; }
			set { _PMT_CODE = value; }
		}
		#endregion
	}
}
