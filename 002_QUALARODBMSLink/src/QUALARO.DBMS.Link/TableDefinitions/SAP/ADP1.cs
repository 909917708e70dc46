namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using QUALARO.DBMS.Database;

	/// <summary>
	/// Definition of ADP1 (Object Settings - History)
	///
	/// This is the definition class for the ADP1.
	/// </summary>
	public abstract class ADP1 : TableDefinitionBase
	{
		/// <summary>
		/// The name of the table.
		/// </summary>
		public const string TableName = "ADP1";
		/// <summary>
		/// The name of the column that defines the E-Mail Body property.
		/// </summary>
		public const string EmailBody = "EmailBody";
		/// <summary>
		/// The name of the column that defines the E-Mail Subject property.
		/// </summary>
		public const string EmailSbj = "EmailSbj";
		/// <summary>
		/// The name of the column that defines the Object Type property.
		/// </summary>
		public const string ObjType = "ObjType";
		/// <summary>
		/// The name of the column that defines the Print No. property.
		/// </summary>
		public const string PrintId = "PrintId";
		/// <summary>
		/// The name of the column that defines the Email BCC property.
		/// </summary>
		public const string QUALARO_EMAILBCC = "U_QUALARO_EMAILBCC";
		/// <summary>
		/// The name of the column that defines the Email group property.
		/// </summary>
		public const string QUALARO_EMAILGRP = "U_QUALARO_EMAILGRP";
		/// <summary>
		/// The name of the column that defines the QUALARO Recipient Query property.
		/// </summary>
		public const string QUALARO_TOQUERY = "U_QUALARO_TOQUERY";
	}
}
