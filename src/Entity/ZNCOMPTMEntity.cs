/*
 * Maps one row of ZNCOMPTM to an object holding only its company code, bound to the column by
 * AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Company (ZNCOMPTM)
	/// </summary>
	public class ZNCOMPTMEntity : EntityObject
	{
		#region Attribute Variables ----------
		/// <summary>
		/// Empty, not null, until a value is set.
		/// </summary>
		private String _COMP_CODE = "";		/* PRIMARY KEY */
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "ZNCOMPTM", ColumnName="COMP_CODE")]
		public String COMP_CODE
		{
			get { return _COMP_CODE; }
			set { _COMP_CODE = value; }
		}
		#endregion
	}
}
