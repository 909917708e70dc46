using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace QUALARO.DBMS.Queries
{
	/// <summary>
	/// Provides common queries for reading and writing MS SQL databases.
	/// </summary>
	/// <remarks>
	/// These queries use <see cref="SapDatabase"/> to query the database. <see cref="SapDatabase"/> in turn looks for the required connection strings
	/// in the section configuration of an application (see <see cref="DatabaseGlobals"/> for a fully-featured config example).
	/// 
	/// If you need to work with a different database, please create a DatabaseQueries instance, manually set <see cref="DatabaseController.SapDatabase"/> 
	/// and call these methods on this instance.
	/// </remarks>
	public partial class DatabaseQueries : DatabaseController
	{
		#region QualaroDMS ID (SDMS_ID in SBO-COMMON)

		/// <summary>
		/// Reads the value from the U_CKSDMSID database field.
		/// </summary>
		/// <returns>The value from the database or zero if no value was found.</returns>
		public Result<int> GetQualaroDmsId(SboId id)
		{
			// Check if the table has an U_CKSDMSID field first.
			string tableName = LookUp.GetTableName(id.ObjType);
			// Not every object table has the U_CKSDMSID column, so its presence is checked first.
			// A missing column gives a failed result with value 0 rather than a SQL error.
			var hasQualaroDmsIdField = HasQualaroDmsIdField(tableName);
			if (!hasQualaroDmsIdField.Success)
				return new Result<int>(0, false, hasQualaroDmsIdField.Message, hasQualaroDmsIdField.Exception);
			if (!hasQualaroDmsIdField.Value)
				return Result.Fail("Table has no U_CKSDMSID", 0);

			// The table name comes from LookUp for the object type and is bracketed, because it
			// cannot be bound as a parameter.
			Query query = "SELECT [U_CKSDMSID] FROM [" + tableName + "] WHERE " + GeneratePrimaryKeyWhereClause(id);
			ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);

			return WrapOrLogScalar(result);
		}

		/// <summary>
		/// Works like GetQualaroDmsId but reads U_CKSDMSFILEID. A table without that column gives a
		/// failed result with value 0.
		/// </summary>
		public Result<int> GetQualaroDmsAttachmentId(SboId id)
		{
			// Check if the table has an U_CKSDMSFILEID field first.
			string tableName = LookUp.GetTableName(id.ObjType);
			var hasQualaroDmsFileIdField = HasQualaroDmsFileIdField(tableName);
			if (!hasQualaroDmsFileIdField.Success)
				return new Result<int>(0, false, hasQualaroDmsFileIdField.Message, hasQualaroDmsFileIdField.Exception);
			if (!hasQualaroDmsFileIdField.Value)
				return Result.Fail("Table has no U_CKSDMSFILEID", 0);

			Query query = "SELECT [U_CKSDMSFILEID] FROM [" + tableName + "] WHERE " + GeneratePrimaryKeyWhereClause(id);
			ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);

			return WrapOrLogScalar(result);
		}

		/// <summary>
		/// Tries to find the latest archive ID from the archive document and update the value of the UDF.
		/// </summary>
		/// <param name="id">The ID of the SBO object to update.</param>
		/// <param name="archiveToDeleteId">The ID of the archive document to remove.</param>
		/// <returns></returns>
		public Result<bool> RemoveUpdateQualaroDmsIdUdf(SboId id, int archiveToDeleteId, int attachmentId = 0)
		{
			// Step 1: Make sure the saved ID in the UDF is the same as our archive document.
			// If they don't match, then probably the UDF is already updated and we don't need to do anything else.
			var archiveIdResult = GetQualaroDmsId(id);
			if (!archiveIdResult.Success)
				return new Result<bool>(false, false, archiveIdResult.Message, archiveIdResult.Exception);
			// A different stored ID is reported as success with value false, and the object is
			// left unchanged.
			if (archiveIdResult.Value != archiveToDeleteId)
				return Result.Wrap(false);

			// Also check the attachment ID if it has been saved.
			if (attachmentId > 0)
			{
				// An attachmentId of zero or less skips the file ID comparison entirely.
				archiveIdResult = GetQualaroDmsAttachmentId(id);
				if (!archiveIdResult.Success)
					return new Result<bool>(false, false, archiveIdResult.Message, archiveIdResult.Exception);
				if (archiveIdResult.Value != attachmentId)
					return Result.Wrap(false);
			}

			// Step 2: Try to find an older archive document.
			var result = GetNewestRemainingArchiveId(id, archiveToDeleteId);
			if (!result.Success)
				return new Result<bool>(false, false, result.Message, result.Exception);
			// A value of zero or less means no other archive remains for this object.
			var remainingArchiveId = result.Value;

			// Step 3: Update the UDF with the ID of the remainin archive document or clear it.
			if (remainingArchiveId > 0)
			{
				var qualaroDmsIdResult = UpdateQualaroDmsId(id, remainingArchiveId);
				if (!qualaroDmsIdResult.Success)
					return new Result<bool>(false, false, qualaroDmsIdResult.Message, qualaroDmsIdResult.Exception);
			}
			else
			{
				// Only U_CKSDMSID is cleared here; U_CKSDMSFILEID keeps its old value.
				var qualaroDmsIdResult = UpdateQualaroDmsId(id, null);
				if (!qualaroDmsIdResult.Success)
					return new Result<bool>(false, false, qualaroDmsIdResult.Message, qualaroDmsIdResult.Exception);
			}

			return Result.Wrap(true);
		}

		/// <summary>
		/// Tries to find the latest archive and file ID from the archive document and update the value of the UDFs.
		/// </summary>
		/// <returns>A result object, where the value indicates whether the archive document and file ID were updated.</returns>
		public Result<bool> RemoveUpdateQualaroDmsIdUserFields(SboId id, int archiveToDeleteId, int attachmentId = 0)
		{
			// Step 1: Make sure the saved ID in the UDF is the same as our archive document.
			// If they don't match, then probably the UDF is already updated and we don't need to do anything else.
			var archiveIdResult = GetQualaroDmsId(id);
			if (!archiveIdResult.Success)
				return new Result<bool>(false, false, archiveIdResult.Message, archiveIdResult.Exception);
			// Success with value false means nothing was changed, as in
			// RemoveUpdateQualaroDmsIdUdf.
			if (archiveIdResult.Value != archiveToDeleteId)
				return Result.Wrap(false);

			// Also check the attachment ID if it has been saved.
			if (attachmentId > 0)
			{
				archiveIdResult = GetQualaroDmsAttachmentId(id);
				if (!archiveIdResult.Success)
					return new Result<bool>(false, false, archiveIdResult.Message, archiveIdResult.Exception);
				if (archiveIdResult.Value != attachmentId)
					return Result.Wrap(false);
			}

			// Step 2: Try to find an older archive document and its file.
			var result = GetNewestRemainingArchiveIdAndFileId(id, archiveToDeleteId);
			if (!result.Success)
				return new Result<bool>(false, false, result.Message, result.Exception);
			var remainingArchiveId = result.Value.Item1;
			var remainingFileId = result.Value.Item2;

			// Step 3: Update the UDFs with the IDs of the remainin archive document or clear its fields.
			if (remainingArchiveId > 0)
			{
				// The file ID of the remaining archive is written along with it, and
				// U_CKSDMSPRINTGUID keeps its current value.
				var qualaroDmsIdResult = UpdateQualaroDmsIds(id, remainingArchiveId, remainingFileId);
				if (!qualaroDmsIdResult.Success)
					return new Result<bool>(false, false, qualaroDmsIdResult.Message, qualaroDmsIdResult.Exception);
			}
			else
			{
				// With no archive left, both IDs become NULL and the print GUID is reset to an
				// empty string, not NULL.
				var qualaroDmsIdResult = UpdateQualaroDmsIdUdfsAndPrintGuid(id, null, null, string.Empty);
				if (!qualaroDmsIdResult.Success)
					return new Result<bool>(false, false, qualaroDmsIdResult.Message, qualaroDmsIdResult.Exception);
			}

			return Result.Wrap(true);
		}

		/// <summary>
		/// Writes only U_CKSDMSID. Callers pass a null archiveId to clear the field.
		/// </summary>
		public Result UpdateQualaroDmsId(SboId id, int? archiveId)
		{
			// Insert the archive ID into the UDF field of the corresponding document.
			// Leave order! because of @Parameterization
			var tableName = LookUp.GetTableName(id.ObjType);
			// The ? placeholders are positional, so values are added right after the SET text and
			// before the WHERE clause is appended. Any parameters of the WHERE clause must come
			// after them.
			var query = new Query("UPDATE [" + tableName + "] SET [U_CKSDMSID]= ? ");
			query.AddParams(archiveId);
			query += " WHERE " + GeneratePrimaryKeyWhereClause(id);
			return SapDatabase.RunNonQuery(query);
		}

		/// <summary>
		/// When database is given, the update runs on it, which lets
		/// TryMoveArchiveFromObjectToAnotherObject include it in its transaction. Otherwise
		/// SapDatabase is used.
		/// </summary>
		public Result UpdateQualaroDmsIds(SboId id, int? archiveId, int? attachmentId, IDatabase database = null)
		{
			// Insert the archive and attachment IDs into the UDF fields of the corresponding document.
			// Leave order! because of @Parameterization
			var tableName = LookUp.GetTableName(id.ObjType);
			var query = new Query("UPDATE [" + tableName + "] SET [U_CKSDMSID]= ?, [U_CKSDMSFILEID]= ? ");
			query.AddParams(archiveId, attachmentId);
			// No leading space is needed because the SET text already ends with one.
			query += "WHERE " + GeneratePrimaryKeyWhereClause(id);
			var result = (database ?? SapDatabase).RunNonQuery(query);
			return WrapOrLog(result);
		}

		public Result UpdateQualaroDmsIdUdfsAndPrintGuid(SboId id, int? archiveId, int? attachmentId, string printGuid)
		{
			// Insert the archive and attachment IDs into the UDF fields of the corresponding document.
			// Leave order! because of @Parameterization
			var tableName = LookUp.GetTableName(id.ObjType);
			var query = new Query("UPDATE [" + tableName + "] SET [U_CKSDMSID]= ?, [U_CKSDMSFILEID]= ? , [U_CKSDMSPRINTGUID] = ? ");
			query.AddParams(archiveId, attachmentId, printGuid);
			query += "WHERE " + GeneratePrimaryKeyWhereClause(id);
			return SapDatabase.RunNonQuery(query);
		}

		/// <summary>
		/// Updates the QualaroDMS udfs in an AR invoice or similar document after it has been stored to the archive. This prevents archiving it again when the
		/// documents is copied to the next type.
		/// </summary>
		/// <param name="tableName">The table in which the document is stored.</param>
		/// <param name="sboId">The SAP ID of the document.</param>
		/// <param name="archiveId">The ID of the newly archive document.</param>
		/// <param name="fileId">The ID of the newly archived file.</param>
		public Result UpdateQualaroDmsArchiveUdfInDocument(string tableName, SboId sboId, int archiveId, int fileId)
		{
			var query = new Query("UPDATE [" + tableName + "] SET [U_CKSDMSID] = ?, [U_CKSDMSFILEID] = ? WHERE ");
			query.AddParams(archiveId, fileId);
			query += GeneratePrimaryKeyWhereClause(sboId);
			// The row is only written while U_CKSDMSID is NULL or 0, so a document that already
			// holds an archive ID keeps it.
			query += " AND ISNULL([U_CKSDMSID], 0) = 0";

			var result = SapDatabase.RunNonQuery(query);
			return WrapOrLog(result);
		}

		public Result TryMoveArchiveFromObjectToAnotherObject(int archiveId, SboId sourceSboId, SboId targetSboId, int attachmentId)
		{
			// A failed card code lookup does not stop the move; the default value is passed on.
			string newCardCode = GetCardCode(targetSboId).ValueOrDefault();
			// Re-points every revision of the archive to the target object. This runs in its own
			// transaction, separate from the UDF updates below.
			Result result = UpdateAllRevisionsOfDocument(archiveId, targetSboId, null, newCardCode);
			if (!result.Success)
				return result;

			return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
			{
				// A failed field check counts as "no field" and skips the update for that side.
				if (HasQualaroDmsIdField(targetSboId.ObjType).ValueOrDefault())
				{
					Result idResult = UpdateQualaroDmsIds(targetSboId, archiveId, attachmentId, transaction);
					if (!idResult.Success)
						return idResult;
				}

				if (HasQualaroDmsIdField(sourceSboId.ObjType).ValueOrDefault())
				{
					// The source is cleared only after the target has been set, inside the same
					// transaction.
					Result idResult = UpdateQualaroDmsIds(sourceSboId, null, null, transaction);
					if (!idResult.Success)
						return idResult;
				}

				return Result.SuccessResult;
			}, System.Data.IsolationLevel.ReadCommitted));
		}

		#endregion

		#region Contacts

		public Result<List<OCPRRow>> GetContacts(string cardCode)
		{
			// On failure the error is logged and an empty list accompanies the result.
			var rowsResult = SelectAllResultsWhere<OCPRRow>("WHERE [CardCode] = ? ".AddParams(cardCode));
			if (!rowsResult.Success)
				return LogErrorGetResult(rowsResult, new List<OCPRRow>());

			return Result.Wrap(rowsResult.Value);
		}

		public Result<int> GetContactCode(SboId id)
		{
			// Object types of zero or less and external object types yield 0 without an error.
			if (id.ObjType <= 0 || LookUp.IsExternalObjType((int)id.ObjType))
				return Result.Wrap(0);

			string field = LookUp.GetContactCodeFieldName(id.ObjType);
			if (string.IsNullOrWhiteSpace(field))
				return Result.Wrap(0); // No error; The object does not have a ContactCode field.

			string tableName = LookUp.GetTableName(id.ObjType);
			Query query = "SELECT [" + field + "] FROM [" + tableName + "] WHERE " + GeneratePrimaryKeyWhereClause(id);
			ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
			if (!result.Success)
				return WrapOrLogScalar(result);

			return Result.Wrap(result.Value);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Saves a Coresuite Layout XML to the database.
		/// </summary>
		/// <param name="layoutBlobCodes">A list of codes of the layout blobs that need to be updated.</param>
		/// <param name="layoutXml">The XML that should be saved (inside a blob).</param>
		/// <returns>True if the layout was successfully updated, otherwise false.</returns>
		[Obsolete("Use SetCoresuiteLayoutXml instead")]
		public Result<bool> SaveXmlToCoreSuite(List<string> layoutBlobCodes, string layoutXml)
		{
			bool success = false;
			Result result = RunInTransaction(SapDatabase, transaction =>
			{
				// First convert the layout XML to Base64.
				string base64Xml = Convert.ToBase64String(Encoding.UTF8.GetBytes(layoutXml));

				// Split the layout into chunks.
				List<string> dataChunks = new List<string>();
				// Splits the Base64 text into column-sized chunks. For example, with a chunk size
				// of 100, 250 characters give chunks of 100, 100 and 50.
				for (int offset = 0; offset < base64Xml.Length; offset += CoresuiteBlobColumnCharacterCount)
				{
					dataChunks.Add(base64Xml.Substring(offset, Math.Min(CoresuiteBlobColumnCharacterCount, base64Xml.Length - offset)));
				}
				// Pads with null chunks up to a multiple of CoresuiteBlobColumnCount so every
				// inserted row fills all its data columns. For example, 3 chunks with 40 columns
				// become 40 entries, 37 of them null.
				while (dataChunks.Count % CoresuiteBlobColumnCount != 0)
				{
					dataChunks.Add(null);
				}

				// Read in the fields of the existing rows so we can re-use them later.
				string cancelled = "";
				string logInst = "";
				int? objectType = null;
				int? userSignature = null;
				string transferred = "";
				// These defaults stand in for columns that are NULL in the existing row.
				DateTime createDate = DateTime.Now;
				DateTime updateDate = DateTime.Now;
				int? createTime = null;
				int? updateTime = null;
				string dataSource = "";
				string layoutId = "";

				// Only the first code is read, and its system fields are copied onto every new
				// row.
				var rowsResult = transaction.RunQuery("SELECT [Canceled], [Object], [LogInst], [UserSign], [Transfered], [CreateDate], [CreateTime], [UpdateDate], \r\n                    [UpdateTime], [DataSource], [U_LayoutId] FROM [@SWA_LD_LAYOUTBLOB] WHERE [Code] = ?".AddParams(
					layoutBlobCodes[0]));
				if (!rowsResult.Success)
					return rowsResult;
				// Returning here means nothing has been deleted yet.
				if (rowsResult.RowCount < 1)
					return Result.Fail("Found no matching layout blob");

				foreach (var row in rowsResult)
				{
					if (!row.IsNull(0)) cancelled = row.Get(0, null as string);
					if (!row.IsNull(1)) logInst = row.Get(1, null as string);
					if (!row.IsNull(2)) objectType = row.Get(2, 0);
					if (!row.IsNull(3)) userSignature = row.Get(3, 0);
					if (!row.IsNull(4)) transferred = row.Get(4, null as string);
					if (!row.IsNull(5)) createDate = row.Get(5, default(DateTime));
					// The time columns are read as short and widened to int.
					if (!row.IsNull(6)) createTime = row.Get<short>(6, 0);
					if (!row.IsNull(7)) updateDate = row.Get(7, default(DateTime));
					if (!row.IsNull(8)) updateTime = row.Get<short>(8, 0);
					if (!row.IsNull(9)) dataSource = row.Get(9, null as string);
					if (!row.IsNull(10)) layoutId = row.Get(10, null as string);
				}

				// Delete the old rows.
				foreach (string codeToDelete in layoutBlobCodes)
				{
					// The old rows are deleted before the highest DocEntry is read, so their
					// numbers can be reused if they were the highest.
					var deleteResult = transaction.RunNonQuery("DELETE FROM [@SWA_LD_LAYOUTBLOB] WHERE [Code] = ?".AddParams(codeToDelete));
					if (!deleteResult.Success)
						return deleteResult;
				}

				// Find the ID of the last row.
				var maxIdResult = transaction.RunScalarQuery<int>("SELECT [DocEntry] FROM [@SWA_LD_LAYOUTBLOB] ORDER BY [DocEntry] DESC");
				if (!maxIdResult.Success)
					return maxIdResult;

				int maxId = maxIdResult.Value;
				maxId++;

				// Create new codes for each row.
				List<string> codes = new List<string>();
				for (int i = 0; i < dataChunks.Count / CoresuiteBlobColumnCount; i++)
				{
					// Codes are zero-padded to 8 digits, so DocEntry 42 becomes "00000042".
					string code = (maxId + i).ToString(CultureInfo.InvariantCulture);
					while (code.Length < 8)
						code = "0" + code;
					codes.Add(code);
				}

				// Insert the new rows.
				int dataCounter = 0;
				for (int rowCounter = 0; rowCounter < dataChunks.Count / CoresuiteBlobColumnCount; rowCounter++)
				{
					Query query = "INSERT INTO [@SWA_LD_LAYOUTBLOB] ";
					query += "([Code], [Name], [DocEntry], [Canceled], [Object], [LogInst], [UserSign], [Transfered], [CreateDate], [CreateTime], [UpdateDate], [UpdateTime], [DataSource], [U_LayoutId], ";
					// These are 40 data columns (U_LdData, then U_LdData01 to U_LdData39). Exactly
					// CoresuiteBlobColumnCount values are appended per row, so the two counts must
					// agree.
					query += " [U_LdData], [U_LdData01], [U_LdData02], [U_LdData03], [U_LdData04], [U_LdData05], [U_LdData06], [U_LdData07], [U_LdData08], [U_LdData09], [U_LdData10], [U_LdData11], ";
					query += " [U_LdData12], [U_LdData13], [U_LdData14], [U_LdData15], [U_LdData16], [U_LdData17], [U_LdData18], [U_LdData19], [U_LdData20], [U_LdData21], [U_LdData22], [U_LdData23], ";
					query += " [U_LdData24], [U_LdData25], [U_LdData26], [U_LdData27], [U_LdData28], [U_LdData29], [U_LdData30], [U_LdData31], [U_LdData32], [U_LdData33], [U_LdData34], [U_LdData35], [U_LdData36], [U_LdData37], [U_LdData38], [U_LdData39])";
					query += "VALUES";
					query += "('" + codes[rowCounter] + "', ";
					query += "'" + codes[rowCounter] + "', ";
					// The same code is written unquoted as DocEntry, so SQL reads "00000042" as
					// the number 42.
					query += codes[rowCounter] + ", ";
					// Each placeholder is followed by its AddParams call so that parameter order
					// matches placeholder order.
					query += "?, ";
					query.AddParams(cancelled);
					query += "?, ";
					query.AddParams(logInst);
					if (!objectType.HasValue)
						query += "null, ";
					else
						query += objectType.ToString() + ", ";
					if (!userSignature.HasValue)
						query += "null, ";
					else
						query += userSignature.ToString() + ", ";
					query += "?, ";
					query.AddParams(transferred);
					query += "?, ";
					query.AddParams(createDate);
					if (!createTime.HasValue)
						query += "null, ";
					else
						query += createTime.ToString() + ", ";
					query += "?, ";
					query.AddParams(updateDate);
					if (!updateTime.HasValue)
						query += "null, ";
					else
						query += updateTime.ToString() + ", ";
					query += "?, ";
					query.AddParams(dataSource);
					query += "?";
					query.AddParams(layoutId);
					// dataCounter runs across all rows. Row r takes chunks r ×
					// CoresuiteBlobColumnCount up to, but not including, the next multiple.
					for (int columnIndex = 0; columnIndex < CoresuiteBlobColumnCount; columnIndex++)
					{
						if (dataChunks[dataCounter] == null)
						{
							query += ", null";
						}
						else
						{
							query += ", ?";
							query.AddParams(dataChunks[dataCounter]);
						}
						dataCounter++;
					}
					query += ")";

					var insertResult = transaction.RunNonQuery(query);
					if (!insertResult.Success)
						return insertResult;
				}

				// Set only after all inserts have succeeded; any early return leaves the returned
				// value false.
				success = true;

				return Result.SuccessResult;
			}, IsolationLevel.ReadCommitted);

			return WrapOrLog(result, success);
		}

		/// <summary>
		/// Gets the XML inside the Layout blobs in the Coresuite layout table. <para />
		/// (Use this on the new databases with table <c>"@SWA_LD_LAYOUTBLOB"</c>.)
		/// </summary>
		/// <param name="layoutIds">The layout IDs for which to fetch data.</param>
		/// <returns>
		/// Key-value pairs for each layout. <para />
		/// If no XML is saved in the database for a given id, it is replaced with NULL in the result dictionary.
		/// </returns>
		public Result<Dictionary<string, string>> GetCoresuiteLayoutXml(IEnumerable<string> layoutIds)
		{
			var query = new Query("SELECT [U_LdData]");
			// Data columns get indexes 0 to CoresuiteBlobColumnCount - 1, and U_LayoutId follows
			// them.
			for (int i = 1; i < CoresuiteBlobColumnCount; ++i)
				query.Text(", [U_LdData", i.ToString("00"), "]");
			query.Text(", [U_LayoutId]")
				.NewLine().Text("FROM [@SWA_LD_LAYOUTBLOB]")
				.NewLine().Text("WHERE [U_LayoutId] IN (")
				.AddValuesAsParamsWithPlaceholder(layoutIds)
				.Text(")")
				.NewLine().Text("ORDER BY [U_LayoutId], [DocEntry]");

			// Only layout IDs that have rows get a key in this dictionary.
			var result = new Dictionary<string, string>();
			using (ActiveResultIterator iterator = SapDatabase.RunQueryLazy(query))
			{
				if (!iterator.Success)
					return LogErrorGetResult(iterator, result);

				string currentId = null;
				try
				{
					foreach (Row row in iterator)
					{
						currentId = row.Get("U_LayoutId", null as string);
						StringBuilder sb = new StringBuilder();
						for (int i = 0; i < CoresuiteBlobColumnCount; i++)
						{
							// The first NULL column ends a row's data. Both writers in this class
							// store chunks contiguously, with nulls only after them.
							if (row.IsNull(i))
								break;
							sb.Append(row.Get(i, null as string));
						}
						string currentBase64Xml;
						// Text from earlier rows of the same layout is placed in front of this
						// row's text.
						if (result.TryGetValue(currentId, out currentBase64Xml))
							sb.Insert(0, currentBase64Xml);
						result[currentId] = sb.ToString();
					}
				}
				catch (Exception ex)
				{ return ex.AsResult("Failed to read blob data for layout " + currentId.QuoteOrNull(), result); }
			}

			// The keys are copied because the values are replaced inside the loop.
			foreach (string key in result.Keys.ToList())
			{
				try
				{
					// One undecodable entry stops the loop and returns the partly converted
					// dictionary along with the error.
					byte[] xmlAsBytes = Convert.FromBase64String(result[key]);
					string xmlAsUtf16 = Encoding.UTF8.GetString(xmlAsBytes);
					result[key] = xmlAsUtf16;
				}
				catch (Exception ex)
				{ return ex.AsResult("Failed to convert blob data for layout " + key.QuoteOrNull(), result); }
			}

			return Result.Wrap(result);
		}

		/// <summary>
		/// Sets the XML inside the Layout blobs in the Coresuite layout table. If a layout id does not yet exist,
		/// it will this method will make no changes and return an error. <para />
		/// (Use this on the new databases with table <c>"@SWA_LD_LAYOUTBLOB"</c>.)
		/// </summary>
		/// <param name="layouts">The layout IDs (keys) for which to set XML, and the new blob data (values).</param>
		/// <param name="keepOldBlob">
		/// When <c>false</c>: Old blobs will be deleted. <para />
		/// When <c>true</c>: Old blobs will have their <c>U_LayoutId</c> column prepended with "<c>qualaro.DMS: XXXXX</c>",
		/// where XXXXX is the <c>DocEntry</c> of the blob.
		/// </param>
		public Result SetCoresuiteLayoutXml(Dictionary<string, string> layouts, bool keepOldBlob)
		{
			return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
			{
				foreach (var kvp in layouts)
				{
					string layoutId = kvp.Key;
					string layoutXml = kvp.Value;

					// Retrieve the template blob
					var query = "SELECT * FROM [@SWA_LD_LAYOUTBLOB] WHERE [U_LayoutId]=? ORDER BY [DocEntry]".AddParams(layoutId);
					// The row with the lowest DocEntry is the template. All its columns, including
					// system fields, are copied into the new rows.
					var layoutBlobs = transaction.RunFirstRowQuery(query);
					if (!layoutBlobs.Success)
						return layoutBlobs;

					// Create an row "object" with which we can insert items.
					Dictionary<string, object> rowTemplate = new Dictionary<string, object>();
					// Keeps the SELECT * column order so the INSERT column list and its parameters
					// line up.
					List<string> rowTemplateOrder = new List<string>();
					for (int i = 0; i < layoutBlobs.Value.FieldCount; i++)
					{
						rowTemplate.Add(layoutBlobs.Value.GetColumnName(i), layoutBlobs.Value.GetObject(i));
						rowTemplateOrder.Add(layoutBlobs.Value.GetColumnName(i));
					}

					DateTime now = DateTime.Now;
					// The new rows count as freshly created: the update fields are cleared and the
					// creation date and time are set to now.
					rowTemplate["UpdateDate"] = DBNull.Value;
					rowTemplate["UpdateTime"] = DBNull.Value;
					rowTemplate["CreateDate"] = now;
					rowTemplate["CreateTime"] = now.Time();

					// Alter or delete the old layout blobs.
					if (keepOldBlob)
					{
						int docEntry = layoutBlobs.Value.Get<int>("DocEntry", 0);
						// Renames every old row of the layout so it no longer matches the layout
						// ID. For example, template DocEntry 17 and layout ID "X" give
						// "qualaro.DMS: 17 X".
						var blobAlterResult = transaction.RunNonQuery("UPDATE [@SWA_LD_LAYOUTBLOB] SET [U_LayoutId]=?, [UpdateDate]=?, [UpdateTime]=? WHERE [U_LayoutId]=?".AddParams(
							new object[] { "qualaro.DMS: " + docEntry + " " + layoutId, now, now.Time(), layoutId }));
						if (!blobAlterResult.Success)
							return blobAlterResult;
					}
					else
					{
						var blobDeleteResult = transaction.RunNonQuery("DELETE FROM [@SWA_LD_LAYOUTBLOB] WHERE [U_LayoutId]=?".AddParams(layoutId));
						if (!blobDeleteResult.Success)
							return blobDeleteResult;
					}

					// Find the ID of the last row.
					var maxIdResult = transaction.RunScalarQuery<int>("SELECT MAX([DocEntry]) FROM [@SWA_LD_LAYOUTBLOB]");
					if (!maxIdResult.Success)
						return maxIdResult;
					int maxId = maxIdResult.Value;

					string base64Xml = Convert.ToBase64String(Encoding.UTF8.GetBytes(layoutXml));

					// Split the layout into chunks.
					List<string> dataChunks = new List<string>();
					// An empty XML gives no chunks and therefore no new rows, while the old rows
					// have already been renamed or deleted.
					for (int offset = 0; offset < base64Xml.Length; offset += CoresuiteBlobColumnCharacterCount)
					{
						dataChunks.Add(base64Xml.Substring(offset, Math.Min(CoresuiteBlobColumnCharacterCount, base64Xml.Length - offset)));
					}

					for (int rowIndex = 0; rowIndex < dataChunks.Count; rowIndex += CoresuiteBlobColumnCount)
					{
						++maxId;
						// Code, Name and DocEntry share the number; 42 becomes "00000042".
						string blobCode = maxId.ToString("00000000", CultureInfo.InvariantCulture);
						rowTemplate["Code"] = blobCode;
						rowTemplate["Name"] = blobCode;
						rowTemplate["DocEntry"] = maxId;

						rowTemplate["U_LdData"] = dataChunks[rowIndex];
						for (int colIndex = 1; colIndex < CoresuiteBlobColumnCount; colIndex++)
						{
							string name = "U_LdData" + colIndex.ToString("00");
							// Columns past the last chunk are written as NULL.
							if (rowIndex + colIndex < dataChunks.Count)
								rowTemplate[name] = dataChunks[rowIndex + colIndex];
							else
								rowTemplate[name] = DBNull.Value;
						}

						Query insertQuery = new Query("INSERT INTO [@SWA_LD_LAYOUTBLOB] ([" + rowTemplateOrder.Join("], [") + "]) VALUES (" + Query.PlaceholderList(rowTemplate.Count) + ")");
						insertQuery.AddParams(rowTemplateOrder.Select(c => rowTemplate[c]));
						var insertResult = transaction.RunNonQuery(insertQuery);
						if (!insertResult.Success)
							return insertResult;
					}
				}

				// Set only once every layout has been written; every early return leaves it unset.
				transaction.Commit = true;
				return Result.SuccessResult;
			}, IsolationLevel.ReadCommitted));
		}

		#endregion
	}
}
