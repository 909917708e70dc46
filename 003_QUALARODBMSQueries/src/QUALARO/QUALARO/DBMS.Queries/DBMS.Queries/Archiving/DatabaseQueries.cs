/*
 * Runs the database queries for archive entries. These cover finding archives by business partner
 * or by linked SAP object, checking whether an object has one, reading changelog history, stored
 * files and QM details, and updating archive metadata and links. Most methods build a
 * parameterized Query, run it on SapDatabase (or on a passed connection or QualaroDatabase), and
 * turn the buffered rows or scalar into a Result, logging failures through WrapOrLog or
 * LogErrorGetResult. Read queries add permission clauses from GeneratePermissionWhereClauses
 * unless the caller is a super user. Object filters come from GenerateB1ToArchiveIdWhereClause.
 * Multi-step writes run inside RunInTransaction, and the lambda returns the first failed step's
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.Utility;
using Exception = System.Exception;

namespace QUALARO.DBMS.Queries
{
	public partial class DatabaseQueries : DatabaseController
	{
		/// <summary>
		/// Returns the distinct archive DocEntry values reached from B1TOARCHIVE rows with the
		/// given card code. DISTINCT collapses several B1TOARCHIVE rows that point at the same
		/// archive into one id. On a failed query the result carries a null list.
		/// </summary>
		public Result<List<int>> GetBusinessPartnerArchiveIds(string cardCode, string sboUser, bool isSuperUser, List<int> userGroupIds)
		{
			Query query = @"
SELECT DISTINCT [A].[DocEntry] 
FROM [@QUALARO_B1TOARCHIVE] BA 
JOIN [@QUALARO_ARCHIVE] A ON [A].[DocEntry] = [BA].[U_ArchiveId] 
WHERE [U_CardCode] = ? ";
			// The card code fills the placeholder in the base text, so it must be added before
			// anything else is appended to keep the positional ? order right.
			query.AddParams(cardCode);

			if (!isSuperUser)
			{
				// The aliases "A" and "BA" passed here must match the aliases used in the query
				// text above.
				query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
			}

			BufferedResultIterator result = SapDatabase.RunQuery(query);
			if (!result.Success)
				return LogErrorGetResult(result, default(List<int>));

			List<int> resultValue = new List<int>();
			foreach (Row row in result)
			{
				int id = row.Get<int>(0);
				resultValue.Add(id);
			}

			return Result.Wrap(resultValue);
		}

		/// <summary>
		/// Uses the same join and permission filter as GetBusinessPartnerArchiveIds, but lets the
		/// database count instead of returning ids.
		/// </summary>
		public Result<int> CountBusinessPartnerArchiveIds(string cardCode, string sboUser, bool isSuperUser, List<int> userGroupIds)
		{
			Query query = @"
SELECT Count(1)
FROM [@QUALARO_B1TOARCHIVE] BA 
JOIN [@QUALARO_ARCHIVE] A ON [A].[DocEntry] = [BA].[U_ArchiveId] 
WHERE [BA].[U_CardCode] = ? ";
			query.AddParams(cardCode);

			if (!isSuperUser)
			{
				query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
			}

			ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);

			return WrapOrLogScalar(result, false);
		}

		/// <summary>
		/// Gets <see cref="OBJ.ArchiveIds"/>.
		/// </summary>
		/// <param name="id"><see cref="SboId.SboObjectCode"/> is not required.</param>
		/// <returns>Returns a <see cref="List{T}"/> of <see cref="int"/> which is probably empty.</returns>
		internal Result<List<int>> GetArchiveIdsLinks(SboId id, string sboUser, bool isSuperUser, List<int> userGroupIds, IDatabase connection)
		{
			// Finds archives reached through ARCHIVELINKINGS rather than through a direct card
			// code. It runs on the caller's connection, so a caller that already holds a
			// connection or transaction can reuse it.
			Query query = @"
SELECT DISTINCT [A].[DocEntry] 
FROM [@QUALARO_ARCHIVELINKINGS] [AL]
JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [AL].[U_B1ToArchiveId] = [BA].[DocEntry]
INNER JOIN [@QUALARO_ARCHIVE] [A] ON [A].[DocEntry] = [BA].[U_ArchiveId]
WHERE ";
			// The text above ends with WHERE, so the generated clause must supply the first
			// condition; the "AL" alias makes it filter on the linking table's columns.
			query += GenerateB1ToArchiveIdWhereClause(id, "AL");
			if (!isSuperUser)
			{
				query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
			}

			BufferedResultIterator result = connection.RunQuery(query);
			if (!result.Success)
				return LogErrorGetResult(result, default(List<int>));

			List<int> resultValue = new List<int>();
			foreach (Row row in result)
			{
				int archiveId = row.Get<int>(0);
				resultValue.Add(archiveId);
			}

			return Result.Wrap(resultValue);
		}

		/// <summary>
		/// Keeps at most iMaxRows entries and reorders them with Changelog's own comparison,
		/// descending. For example, iMaxRows 3 with 10 rows keeps the three newest by date and
		/// time. A value of 0 or below never equals the counter, so every row is kept.
		/// </summary>
		public Result<List<Changelog>> GetArchiveChangelog(int archiveId, int iMaxRows)
		{
			List<Changelog> resultValue = new List<Changelog>();
			Query query = new Query(
				@"SELECT 
                [CL].[UpdateDate],
                [CL].[UpdateTime],
                [CL].[U_UserCodeUpdate]
                , [CL].[U_Reference]
                , [CL].[U_DepartmentId]
                , [CL].[U_Dictionary]
                , [CL].[U_CategoryId]
                , [D].[Name] AS [DepartmentName]
                , [DT].[U_CategoryName] 
            FROM [@QUALARO_ARCHIVECHNGELOG] AS [CL]
            LEFT JOIN [OUDP] [D] ON [CL].[U_DepartmentId] = [D].[Code]
            LEFT JOIN [@QUALARO_CATEGORY] [DT] ON [CL].[U_CategoryId] = [DT].[DocEntry]
            WHERE [CL].[U_ArchiveId] = ? 
            ORDER BY [CL].[UpdateDate] DESC, [CL].[UpdateTime] DESC;");
			query.AddParams(archiveId);

			BufferedResultIterator resultTable = SapDatabase.RunQuery(query);
			// A failed query still hands back the empty list rather than null.
			if (!resultTable.Success)
				return LogErrorGetResult(resultTable, resultValue);

			// No changelog rows is a success with an empty list.
			if (resultTable.RowCount == 0)
				return Result.Wrap(resultValue);

			int rowCounter = 0;
			foreach (Row row in resultTable)
			{
				// The rows arrive newest first, so the counter check below drops the oldest rows.
				Changelog changelog = new Changelog
				{
					ArchivId = archiveId,
					UpdateTime = row.Get<DateTime>(0),
					UserCode = row.Get<string>(2),
					Reference = row.Get<string>(3),
					DepartmentId = row.Get<int>(4),
					Dictionary = row.Get<string>(5),
					CategoryId = row.Get<int>(6),
					DepartmentName = row.Get<string>(7),
					CategoryName = row.Get<string>(8)
				};
				resultValue.Add(changelog);

				rowCounter++;
				if (rowCounter == iMaxRows)
					break;
			}

			// List.Sort without a comparer relies on Changelog being comparable; Reverse then
			// turns that ascending order into descending.
			resultValue.Sort();
			resultValue.Reverse();

			return Result.Wrap(resultValue);
		}

		/// <summary>
		/// Reports whether the object is attached to an archive, either directly through
		/// B1TOARCHIVE or through an ARCHIVELINKINGS row. SboId.Inbox is rejected with a failed
		/// false result before any query runs.
		/// </summary>
		public Result<bool> DoesArchiveExistDoc(SboId sboId, string sboUser, List<int> userGroupIds, bool isSuperUser = false)
		{
			if (sboId == SboId.Inbox)
				return new Result<bool>(false, false, "No SboId given");

			Query whereClauses1 =
				GenerateB1ToArchiveIdWhereClause(sboId,
					"B1ToArchive"); // this is why the next field cannot be sboId, because the fields have the same names
			Query whereClauses2 =
				GenerateB1ToArchiveIdWhereClause(sboId,
					"AL"); // this is why this cannot be in the same query then, because the ids would intersect each other
			// The LEFT JOIN keeps archives without linkings, so the direct B1TOARCHIVE match still
			// counts. The JOIN on REVISIONARCHIVE requires a revision row sharing the archive's
			// DocEntry.
			Query query = @"
SELECT COUNT(*) 
FROM [@QUALARO_B1TOARCHIVE] AS [B1ToArchive]
JOIN [@QUALARO_ARCHIVE] AS [Archive] 
    ON [Archive].[DocEntry] = [B1ToArchive].[U_ArchiveId]
JOIN [@QUALARO_REVISIONARCHIVE] AS [RevisionArchive] 
    ON [RevisionArchive].[DocEntry] = [Archive].[DocEntry]
LEFT JOIN [@QUALARO_ARCHIVELINKINGS] AS [AL] ON [AL].[U_B1ToArchiveId] = [B1ToArchive].[DocEntry]
WHERE
    (
    
    --GenerateB1ToArchivePrimaryKeyWhereClause()
";
			// The two generated clauses are joined with OR inside the parentheses opened above, so
			// either kind of match makes the count positive.
			query += whereClauses1;
			query += @"
    OR
    --GenerateB1ToArchiveIdWhereClause()
";
			query += whereClauses2;
			query +=
				@"
    ) 
";
			// The permission filter is added only when a user or at least one group is given and
			// the caller is not a super user; with neither, the count is unfiltered.
			if (!string.IsNullOrWhiteSpace(sboUser) || (userGroupIds != null && userGroupIds.Count > 0))
			{
				if (!isSuperUser)
				{
					query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "Archive", "B1ToArchive");
				}
			}

			ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);

			// Only whether the count exceeds zero is returned, not the count itself.
			return WrapOrLog(result, result.Value > 0);
		}

		/// <summary>
		/// Loads an archive's file in two steps: the archive row gives the file id and name, then
		/// SelectFromFiles reads the bytes. Exactly one archive row is required; zero or several
		/// rows give a failed result carrying the iterator's message.
		/// </summary>
		public Result<GetFileReturn> GetFileOfArchive(int archiveId)
		{
			Query query = new Query("SELECT [U_FileId], [U_FileName] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? ");
			query.AddParams(archiveId);

			BufferedResultIterator rowCollection = SapDatabase.RunQuery(query);
			if (!rowCollection.Success)
				return LogErrorGetResult(rowCollection, default(GetFileReturn));

			if (rowCollection.RowCount != 1)
				return new Result<GetFileReturn>(default(GetFileReturn), false, rowCollection.Message, rowCollection.Exception);

			Row row = rowCollection[0];
			int fileId = row.Get<int>(0);
			string fileName = row.Get<string>(1);

			// The cast selects the SelectFromFiles overload that takes an OdbcTransaction, and
			// passes no transaction.
			Result<byte[]> fileResult = SelectFromFiles(fileId, (OdbcTransaction)null);
			if (!fileResult.Success)
				return LogErrorGetResult(fileResult, default(GetFileReturn));

			return Result.Wrap(new GetFileReturn
			{
				Id = fileId,
				ArchiveId = archiveId,
				AttachmentId = 0,
				Filename = fileName,
				File = fileResult.Value
			});
		}

		/// <summary>
		/// Reads the file id from the archive table on SapDatabase, then reads the stored text and
		/// its Remark from QUALARO_FILES on QualaroDatabase. The Remark chooses the
		/// BinaryStringConverter. Data already stored as Base64 is returned unchanged; anything
		/// else is decoded to bytes and re-encoded as Base64.
		/// </summary>
		public Result<string> GetFileBase64OfArchive(int archiveId)
		{
			ScalarResult<int> idResult = SapDatabase.RunScalarQuery<int>(
				@"SELECT [U_FileId] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry]=?".AddParams(archiveId));
			if (!idResult.Success)
				return LogErrorGetResult(idResult, default(string));

			// A successful query that yields no value means the archive row or its file id is
			// missing.
			if (!idResult.HasValue)
				return Result.Fail<string>($"Unable to read file id of archive {archiveId}");

			int fileId = idResult.Value;

			Query query = new Query(@"SELECT [U_File], [Remark] FROM [@QUALARO_FILES] WHERE [DocEntry]=?");
			query.AddParams(fileId);

			BufferedResultIterator result = QualaroDatabase.RunQuery(query);

			if (!result.Success)
				return LogErrorGetResult(result, default(string));

			// The file row must exist exactly once; both zero and several rows are reported with
			// the file id.
			if (result.RowCount < 1)
				return Result.Fail<string>($"No entries for file id {fileId}");
			if (result.RowCount > 1)
				return Result.Fail<string>($"Multiple entries for file id {fileId} ({result.RowCount} rows)");

			string data = result[0].Get<string>("U_File");
			string remark = result[0].Get<string>("Remark");

			BinaryStringConverter converter = BinaryStringConverter.GetConverter(remark);

			if (converter.Format == "Base64")
				return Result.Wrap(data);

			Result<byte[]> decode = converter.Decode(data);

			if (!decode.Success)
				return LogErrorGetResult(decode, default(string));

			// The conversion runs inside Result.Wrap with its own failure message, so a conversion
			// problem is reported as a failed Result.
			Result<string> resultValue = Result.Wrap("Failed to convert file data to Base64", () => Convert.ToBase64String(decode.Value));

			return WrapOrLog(resultValue);
		}

		/// <summary>
		/// Only a failed query is treated as an error here. Unlike GetFileBase64OfArchive, the
		/// value is wrapped without a HasValue check.
		/// </summary>
		public Result<string> GetFileName(int archiveId)
		{
			Query query = new Query("SELECT [U_FileName] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? ");
			query.AddParams(archiveId);

			ScalarResult<string> result = SapDatabase.RunScalarQuery<string>(query);

			if (!result.Success)
				return LogErrorGetResult(result, default(string));

			return Result.Wrap(result.Value);
		}
		
		/// <summary>
		/// Update the update date of the archive entry to ensure, that ay synchronised sbo has new update
		/// date and will be synced.
		/// </summary>
		private CommandResult TouchUpdateTime(int archiveId, IDatabase database = null)
		{
			// Without an explicit database, the one registered for the archive table is looked up
			// by name.
			database = database ?? GetDatabase("@QUALARO_ARCHIVE");
			Query query = new Query(@"UPDATE [@QUALARO_ARCHIVE] SET [UpdateDate] = ?, [UpdateTime] = ? WHERE [DocEntry] = ?");
			DateTime now = DateTime.Now;
			// Date and time come from the same local DateTime.Now, so both columns describe one
			// instant.
			query.AddParams(now, now.Time(), archiveId);

			return database.RunNonQuery(query);
		}
		
		public Result<int> CountArchives()
		{
			Query query = new Query("SELECT COUNT(1) FROM [@QUALARO_ARCHIVE]");

			return WrapOrLogScalar(SapDatabase.RunScalarQuery<int>(query), false);
		}

		public Result<DateTime> GetFirstArchiveDate()
		{
			// The first archive is the one with the lowest DocEntry; when the table is empty, the
			// current time is returned instead.
			Query query = new Query("SELECT TOP 1 [CreateDate] FROM [@QUALARO_ARCHIVE] ORDER BY [DocEntry]");
			ScalarResult<DateTime> result = SapDatabase.RunScalarQuery<DateTime>(query);
			if (!result.HasResult)
				return WrapOrLog(result, DateTime.Now);

			return WrapOrLog(result);
		}

		/// <summary>
		/// Records a changelog entry that snapshots the archive's reference, dictionary and
		/// category plus the B1TOARCHIVE department. GetArchiveChangelog later lists these entries.
		/// Both lookups must succeed before the insert runs.
		/// </summary>
		public Result CreateHistoryForArchive(int archiveId, string sboUser)
		{
			QueryResult<ARCHIVERow> archiveRow = SelectFirstResultWhere<ARCHIVERow>($"WHERE [{"DocEntry"}] = {archiveId}");
			if (!archiveRow.Success)
				return WrapOrLog(archiveRow);

			QueryResult<B1TOARCHIVERow> b1ToArchiveRow = SelectFirstResultWhere<B1TOARCHIVERow>($"WHERE [{"U_ArchiveId"}] = {archiveId}");
			if (!b1ToArchiveRow.Success)
				return WrapOrLog(b1ToArchiveRow);

			ARCHIVECHANGELOGRow row = new ARCHIVECHANGELOGRow();
			row.ArchiveId = archiveId;
			row.S_CreateDate = DateTime.Now;
			row.UpdateDate = DateTime.Now;
			row.UserCodeUpdate = sboUser;
			row.Reference = archiveRow.Value.Reference;
			row.DepartmentId = b1ToArchiveRow.Value.DepartmentId;
			row.Dictionary = archiveRow.Value.Dictionary;
			row.CategoryId = archiveRow.Value.CategoryId;

			CommandResult insert = Insert(row, false);
			return WrapOrLog(insert);
		}

		/// <summary>
		/// Updates the archive row and all of its B1TOARCHIVE rows in one transaction.
		/// </summary>
		public Result UpdateAllArchiveDetails(int archiveId, int? category, int? departmentId,
			B1TOARCHIVE.UserAccessIds userAccessId, string userCodeOwner, string reference, string dictionary,
			string sSboUser, int userGroupId, string remark = null)
		{
			Result transactionResult = RunInTransaction(SapDatabase, transaction =>
			{
				ARCHIVERow archiveRow = new ARCHIVERow
				{
					Id = archiveId,
					Dictionary = dictionary,
					Reference = reference
				};

				// A null category makes the lifted comparison false, so both null and values of
				// zero or below are stored as database null.
				if (category > 0)
				{
					archiveRow.CategoryId = category.Value;
				}
				else
				{
					archiveRow.CategoryId = DBNull.Value;
				}

				// The remark is assigned only when given, so a null remark leaves S_Remark unset
				// on the row object.
				if (remark != null)
				{
					archiveRow.S_Remark = remark;
				}

				CommandResult archiveUpdateResult = Update(archiveRow, transaction);
				// Returning here ends the transaction lambda before the B1TOARCHIVE update runs.
				if (!archiveUpdateResult.Success)
					return WrapOrLog(archiveUpdateResult);

				Query query = new Query(
					@"UPDATE [@QUALARO_B1TOARCHIVE] 
                SET [U_DepartmentId] = ?
                , [U_UserCodeUpdate] = ?
                , [U_UserAccessId] = ?
                , [U_UserCodeOwner] = ? 
                , [U_UserGroupId] = ?
                WHERE [U_ArchiveId] = ?");
				// Only null or values at or below short.MinValue become database null. For
				// example, null is stored as null, while -1 and 0 are stored as given.
				if (departmentId > short.MinValue)
				{
					query.AddParams(departmentId.Value);
				}
				else
				{
					query.AddParams(DBNull.Value);
				}

				string userAccessIdValue = ValidValue.ToDb<B1TOARCHIVE.UserAccessIds>(userAccessId);
				// The order must follow the SET list: department (added above), updating user,
				// access id, owner, group, then the archive id for WHERE.
				query.AddParams(sSboUser, userAccessIdValue, userCodeOwner, userGroupId, archiveId);

				CommandResult updateB1ToArchiveResult = transaction.RunNonQuery(query);
				return WrapOrLog(updateB1ToArchiveResult);
			});

			return WrapOrLog(transactionResult);
		}
		
		/// <summary>
		/// Gets all objects linked to the <see cref="B1TOARCHIVE"/> entry with the id.
		/// </summary>
		/// <param name="b1ToArchiveId">Used as a field value of <see cref="U_FieldsArchive.Linkings.B1ToArchiveId"/></param>
		public Result<List<SboId>> GetAllLinkingsToB1ToArchive(int b1ToArchiveId)
		{
			// Turns each linking row into an SboId built from its object type, cast to
			// QualaroObjTypes, and both primary keys. A failed query or no rows returns the empty
			// list through WrapOrLog.
			List<SboId> resultValue = new List<SboId>();
			Query query =
				@"SELECT [U_ObjType]
                , [U_PrimaryKey1] AS [Entry] 
                , [U_PrimaryKey2] AS [Entry2] 
            FROM [@QUALARO_ARCHIVELINKINGS] 
            WHERE [U_B1ToArchiveId] = ?";
			query.AddParams(b1ToArchiveId);

			BufferedResultIterator linkingsResult = SapDatabase.RunQuery(query);

			if (!linkingsResult.Success || linkingsResult.RowCount == 0)
				return WrapOrLog(linkingsResult, resultValue);

			foreach (Row linkingsRow in linkingsResult)
			{
				int objType = linkingsRow.Get<int>(0);
				string key1 = linkingsRow.Get<string>(1);
				string key2 = linkingsRow.Get<string>(2);

				resultValue.Add(new SboId((QualaroObjTypes)objType, new string[] {key1, key2}));
			}

			return Result.Wrap(resultValue);
		}

		/// <summary>
		/// Links Archive entry with SAP objects.
		/// </summary>
		public Result AddArchiveLinking(List<SboId> documentsToLink, List<SboId> alreadyLinkedDocuments,
			int b1ToArchiveId, string userName)
		{
			// A non-positive entry id or an empty list succeeds without touching the database; a
			// null list would throw on Count.
			if (b1ToArchiveId <= 0 || documentsToLink.Count <= 0)
				return Result.SuccessResult;

			Result transactionResult = RunInTransaction(SapDatabase, transaction =>
			{
				// One row object is reused for every insert; each field is reassigned in every
				// pass, so no values carry over between links.
				ARCHIVELINKINGSRow newLink = new ARCHIVELINKINGSRow();
				foreach (SboId linkId in documentsToLink)
				{
					newLink.ObjType = (int)linkId.ObjType;
					newLink.PrimaryKey1 = linkId.Key1;
					newLink.PrimaryKey2 = linkId.Key2;
					newLink.UserCodeCreator = userName;
					newLink.B1ToArchiveId = b1ToArchiveId;

					CommandResult insert = Insert(newLink, false, transaction);
					// The first failed insert is returned from the lambda and stops the remaining
					// inserts.
					if (!insert.Success)
						return insert;
				}

				return Result.SuccessResult;
			});

			return WrapOrLog(transactionResult);
		}

		public Result RemoveArchiveLinking(int linkingId)
		{
			Query query = new Query("DELETE FROM [@QUALARO_ARCHIVELINKINGS] WHERE [DocEntry] = ?");
			query.AddParams(linkingId);

			CommandResult commandResult = SapDatabase.RunNonQuery(query);
			// Deleting by DocEntry should hit one row; more than one affected row is turned into a
			// failed result.
			if (commandResult.AffectedRows > 1)
				return WrapOrLog(new Result(false, "More than one entry was deleted"));

			return WrapOrLog(commandResult);
		}

		public Result RemoveAllLinkingsToArchiveEntry(int b1ToArchiveId)
		{
			// Deletes every linking of the B1TOARCHIVE entry; no matching rows is not treated
			// specially.
			Query query = new Query("DELETE FROM [@QUALARO_ARCHIVELINKINGS] WHERE [U_B1ToArchiveId] = ?");
			query.AddParams(b1ToArchiveId);
			
			return WrapOrLog(SapDatabase.RunNonQuery(query));
		}
		
		public Result UpdateQmDetails(int archiveId, string startDate, string endDate, bool reminderRelevant, int reminderDays)
		{
			Query query = new Query(@"UPDATE [@QUALARO_ARCHIVE] 
            SET [U_QmStartDate] = ? 
                , [U_QmEndDate] = ?
                , [U_QmReminderRelevant] = ?
                , [U_QmReminderDays] = ?
            WHERE [DocEntry] = ?");
			// Null or empty dates become a database null through a named parameter; otherwise the
			// text is sent as NVarChar.
			query.Param(startDate.IsNullOrEmpty() ? new OdbcParameter("?StartDate", DBNull.Value) : startDate.ToOdbc(OdbcType.NVarChar));
			query.Param(endDate.IsNullOrEmpty() ? new OdbcParameter("?EndDate", DBNull.Value) : endDate.ToOdbc(OdbcType.NVarChar));
			// The flag is stored as "Y" or "N"; the remaining values follow the SET order, and the
			// archive id fills WHERE.
			query.AddParams(reminderRelevant ? "Y" : "N", reminderDays, archiveId);

			CommandResult result = SapDatabase.RunNonQuery(query);
			return WrapOrLog(result);
		}
		
		/// <summary>
		/// Returns the QM fields of one archive in a fresh ARCHIVERow; a failed query or a missing
		/// row hands back the empty row through WrapOrLog.
		/// </summary>
		public Result<ARCHIVERow> GetQmDetails(int archiveId)
		{
			ARCHIVERow result = new ARCHIVERow();
			Query query = new Query(
				@"SELECT [U_QmStartDate]
                , [U_QmEndDate]
                , [U_QmReminderRelevant]
                , [U_QmReminderDays] 
            FROM [@QUALARO_ARCHIVE] 
            WHERE [DocEntry] = ?");
			query.AddParams(archiveId.ToString());

			BufferedResultIterator resultTable = SapDatabase.RunQuery(query);
			if (!resultTable.Success || resultTable.RowCount == 0)
			{
				return WrapOrLog(resultTable, result);
			}

			// Values are read by column name, so the order of the SELECT list does not matter
			// here.
			Row resultRow = resultTable.First();
			result.QmStartDate = resultRow.Get<string>("U_QmStartDate");
			result.QmEndDate = resultRow.Get<string>("U_QmEndDate");
			result.QmReminderRelevant = resultRow.Get<string>("U_QmReminderRelevant");
			result.QmReminderDays = resultRow.Get<int>("U_QmReminderDays");

			return Result.Wrap(result);
		}

		public Result SetUserCodeUpdate(int archiveId, string userCode)
		{
			// Sets the updating user on every B1TOARCHIVE row of the archive.
			return WrapOrLog(SapDatabase.RunNonQuery("UPDATE [@QUALARO_B1TOARCHIVE] SET [U_UserCodeUpdate]=? WHERE [U_ArchiveId]=?".AddParams(userCode, archiveId)));
		}

		public Result<string> GetCardCodeByArchiveId(int archiveId)
		{
			// Reads the card code stored on the archive's B1TOARCHIVE row.
			Query query = new Query("SELECT [U_CardCode] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId] = ?");
			query.AddParams(archiveId);

			return WrapOrLogScalar(SapDatabase.RunScalarQuery<string>(query), false);
		}
	}
}
