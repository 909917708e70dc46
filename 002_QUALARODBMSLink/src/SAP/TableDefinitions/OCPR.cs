#nullable enable
using QUALARO.Globals.Utility;
using Result = QUALARO.Globals.Utility.Result;
using ResultExtensions = QUALARO.Globals.Utility.ResultExtensions;
using System;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using OdbcType = System.Data.Odbc.OdbcType;

	/// <summary>
	/// "Debitoren- oder Kreditorenansprechpartner"<br/>
	/// </summary>
	public abstract class OCPR : TableDefinitionBase
	{
		/// <summary>
		/// Table "OCPR".<br/>
		/// Allowed for RecordCount: No<br/>
		/// Allowed for SingleRecord: Yes<br/>
		/// Allowed for MultipleRecords: Yes<br/>
		/// Allowed for JSON: No<br/>
		/// Modification permissions: ColumnsOnly<br/>
		/// </summary>
		public const string TableName = "OCPR"; 

		/// <summary>
		/// BP Code<br/>
		/// Table OCPR<br/>
		/// Type DbAlpha (OdbcType NChar)<br/>
		/// 15 Alpha, 0 Decimal, 15 MaximumLength<br/>
		/// </summary>
		public const string CardCode = "CardCode";

		/// <summary>
		/// Contact Person Code<br/>
		/// Table OCPR<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 11 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// </summary>
		public const string CntctCode = "CntctCode";

		/// <summary>
		/// E-Mail<br/>
		/// Table OCPR<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 254 Alpha, 0 Decimal, 254 MaximumLength<br/>
		/// </summary>
		public const string E_MailL = "E_MailL";

		/// <summary>
		/// Email Group Code<br/>
		/// Table OCPR<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 11 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// </summary>
		public const string EmlGrpCode = "EmlGrpCode";

		/// <summary>
		/// First Name<br/>
		/// Table OCPR<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 150 Alpha, 0 Decimal, 150 MaximumLength<br/>
		/// </summary>
		public const string FirstName = "FirstName";

		/// <summary>
		/// Gender<br/>
		/// Table OCPR<br/>
		/// Type DbAlpha (OdbcType NChar)<br/>
		/// 1 Alpha, 0 Decimal, 1 MaximumLength<br/>
		/// Valid values for Genders:<br/>
		/// Empty = 0<br/>
		/// Female = 1<br/>
		/// Male = 2<br/>
		/// </summary>
		public const string Gender = "Gender";

		/// <summary>
		/// Last Name<br/>
		/// Table OCPR<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 150 Alpha, 0 Decimal, 150 MaximumLength<br/>
		/// </summary>
		public const string LastName = "LastName";

		/// <summary>
		/// Name<br/>
		/// Table OCPR<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 200 Alpha, 0 Decimal, 200 MaximumLength<br/>
		/// </summary>
		public const string Name = "Name";

		/// <summary>
		/// Title<br/>
		/// Table OCPR<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 20 Alpha, 0 Decimal, 20 MaximumLength<br/>
		/// </summary>
		public const string Title = "Title";

		// to prevent explicit creation
		protected OCPR()
		{ }

		/// <summary>
		/// Type of columns "Gender"<br/>
		/// </summary>
		public enum Genders
		{
			Empty = 0,
			Female = 1,
			Male = 2,
		}
	}
}
