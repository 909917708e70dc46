/*
 * Holds the WDD1 table name and its column names as constants, plus the Statuses enum that WDD1Row
 * uses for its one-letter Status column.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	public abstract class WDD1: QUALARO.DBMS.Link.TableDefinitionBase {
		
		public const string TableName = "WDD1";
		public const string CreateDate = nameof(CreateDate);
		public const string CreateTime = nameof(CreateTime);
		public const string Remarks = nameof(Remarks);
		public const string Status = nameof(Status);
		public const string StepCode = nameof(StepCode);
		public const string UpdateDate = nameof(UpdateDate);
		public const string UpdateTime = nameof(UpdateTime);
		public const string UserID = nameof(UserID);
		public const string UserSign = nameof(UserSign);
		public const string WddCode = nameof(WddCode);

		/// <summary>
		/// Members keep default numbering 0, 1, 2; the stored letters come from the ValidValue
		/// attributes on WDD1Row.Status, not from these numbers.
		/// </summary>
		public enum Statuses {
			NotApproved,
			Pending,
			Approved
		}
	}
}
