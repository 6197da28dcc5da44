/*
 * Maps a row of VQTMITM, whose key has two parts: the quotation number and a line number within
 * it, both bound by AttributeMapping.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Sales quotation item (VQTMITM)
	/// </summary>
	public class VQTMITMEntity : EntityObject
	{
		#region Attribute Variables ----------
		private String _VQT_NO = "";		/* PRIMARY KEY */
		/// <summary>
		/// An int that starts at 0, so a line not yet numbered reads 0.
		/// </summary>
		private int _LINE_NO = 0;		/* PRIMARY KEY */
		#endregion

		#region Data Attribute ----------
		[AttributeMapping(TableName = "VQTMITM", ColumnName="VQT_NO")]
		public String VQT_NO
		{
			get { return _VQT_NO; }
			set { _VQT_NO = value; }
		}

		[AttributeMapping(TableName = "VQTMITM", ColumnName="LINE_NO")]
		public int LINE_NO
		{
			get { return _LINE_NO; }
			set { _LINE_NO = value; }
		}
		#endregion
	}
}
