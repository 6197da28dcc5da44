/*
 * Maps one row of SVIATBM to an object holding only its ship-via code, bound to the column by
 * AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Ship-via (SVIATBM)
	/// </summary>
	public class SVIATBMEntity : EntityObject
	{
		#region Attribute Variables ----------
		/// <summary>
		/// Empty, not null, until a value is set.
		/// </summary>
		private String _SVIA_CODE = "";		/* PRIMARY KEY */
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "SVIATBM", ColumnName="SVIA_CODE")]
		public String SVIA_CODE
		{
			get { return _SVIA_CODE; }
			set { _SVIA_CODE = value; }
		}
		#endregion
	}
}
