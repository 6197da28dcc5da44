/*
 * Maps one row of PTERMTM to an object holding only its price term code, bound to the column by
 * AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Price term (PTERMTM)
	/// </summary>
	public class PTERMTMEntity : EntityObject
	{
		#region Attribute Variables ----------
		/// <summary>
		/// Empty, not null, until a value is set.
		/// </summary>
		private String _PTERM_CODE = "";		/* PRIMARY KEY */
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "PTERMTM", ColumnName="PTERM_CODE")]
		public String PTERM_CODE
		{
			get { return _PTERM_CODE; }
			set { _PTERM_CODE = value; }
		}
		#endregion
	}
}
