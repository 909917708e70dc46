/*
 * Finds whether a byte array is already stored in [@QUALARO_FILES]. It hashes the data, looks up
 * every DocEntry with a matching U_SHA1, and compares each candidate's stored bytes with the
 * input. FindChecksum supplies the candidate ids for FindDuplicate, while DoesChecksumExist only
 * counts matches. The optional transaction is handed to every query, so lookups can run inside a
 * caller's open transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {

		[Obsolete("Use FindFileId instead")]
        public Result<int> FindDuplicate(byte[] data, OdbcTransaction transaction = null)
        {
            // A failed hash yields -1 through LogErrorGetResult, while later lookup failures
            // return 0 with Success false.
            var sha1Result = Memory.GetSha1(data);
            if(!sha1Result.Success)
                return LogErrorGetResult(sha1Result, -1);

            var sha1 = sha1Result.Value;
            var checksumresult = FindChecksum(sha1, transaction);
            if (!checksumresult.Success)
                return new Result<int>(0, false, checksumresult.Message, checksumresult.Exception);
            // A matching hash alone is not taken as proof, since different data can share a hash.
            // Each candidate's stored bytes are compared in full and the first equal one wins;
            // with no candidates or no equal data the result is 0.
            foreach (var fileId in checksumresult.Value)
            {
                var fileData = SelectFromFiles(fileId, transaction);
                if (!fileData.Success)
                    return new Result<int>(0, false, fileData.Message, fileData.Exception);
                var data2 = fileData.Value;
                var same = data.SequenceEqual(data2);
                if(same)
                    return Result.Wrap(fileId);
            }
            return Result.Wrap(0);
        }

        internal Result<List<int>> FindChecksum(string sha1, OdbcTransaction transaction)
        {
            var query = (Query)"SELECT [DocEntry] FROM [@QUALARO_FILES] WHERE [U_SHA1]=?";
            query.AddParams(sha1);
            var result = QualaroDatabase.RunQuery(query, transaction);
            if (!result.Success)
                return LogErrorGetResult<List<int>>(result, null);

            // Ids are read from column 0 in query order, and an empty list means no stored file
            // has this hash.
            var resultlist = new List<int>();
            foreach (var row in result)
            {
                var value = row.Get(0, 0);
                resultlist.Add(value);
            }

            return Result.Wrap(resultlist);
        }

        internal Result<bool> DoesChecksumExist(string sha1, OdbcTransaction transaction)
        {
            var query = (Query)"SELECT COUNT(1) FROM [@QUALARO_FILES] WHERE [U_SHA1]=?";
            query.AddParams(sha1);
            
            var hasMatch = QualaroDatabase.RunScalarQuery<int>(query, transaction);
            return WrapOrLogScalar(hasMatch, (value) => value > 0, false);
        }
    }
}
