/*
 * Maps one row of ZUODTPTM to an object holding only its document type code, bound to the column
 * by AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Document type (ZUODTPTM)
	/// </summary>
	public class ZUODTPTMEntity : EntityObject
	{
		#region Attribute Variables ----------
		/// <summary>
		/// Empty, not null, until a value is set.
		/// </summary>
		private String _ODTP_CODE = "";		/* PRIMARY KEY */
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "ZUODTPTM", ColumnName="ODTP_CODE")]
		public String ODTP_CODE
		{
			get { return _ODTP_CODE; }
			set { _ODTP_CODE = value; }
		}
		#endregion
	}
}
