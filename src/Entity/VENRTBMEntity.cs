/*
 * Maps a row of VENRTBM to an object holding the vendor code and one name column, each property
 * bound to its column by AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Vendor (VENRTBM)
	/// </summary>
	public class VENRTBMEntity : EntityObject
	{
		#region Attribute Variables ----------
		private String _VEN_CODE = "";		/* PRIMARY KEY */
		/// <summary>
		/// Like the code, starts as an empty string rather than null.
		/// </summary>
		private String _VEN_NAME01 = "";
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "VENRTBM", ColumnName="VEN_CODE")]
		public String VEN_CODE
		{
			get { return _VEN_CODE; }
			set { _VEN_CODE = value; }
		}

		[AttributeMapping(TableName = "VENRTBM", ColumnName="VEN_NAME01")]
		public String VEN_NAME01
		{
			get { return _VEN_NAME01; }
			set { _VEN_NAME01 = value; }
		}
		#endregion
	}
}
