using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using System;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries
    {
        /// <summary>
        /// Retrieves a specified <see cref="SapB1Document">SapB1Document</see>
        /// instance from the database.
        /// </summary>
        /// <param name="id">The document's id whose information to retrieve.</param>
        /// <param name="where">Optional further condition on the columns of the document query (alias [SAP]).</param>
        /// <param name="database">The database or transaction to read with.</param>
        /// <returns>The found <see cref="SapB1Document">SapB1Document</see>, else null.</returns>
        internal Result<SapB1Document> GetSapB1Document(SboId id, Query where, IDatabase database)
        {
            var filter = new SapB1DocumentFilter
            {
                SboId = id,
                PrimaryKey1From = id.Key1,
                PrimaryKey1To = id.Key1,
                PrimaryKey2From = id.Key2,
                PrimaryKey2To = id.Key2
            };

            Query query = (Query)"SELECT * FROM (" + GenerateFilteredSapB1DocumentsQuery(filter) + (Query)") AS [SAP]";
            if (where != null)
            {
                query += (Query)" WHERE " + where;
            }

            BufferedResultIterator result = database.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, default(SapB1Document));
            }

            if (result.RowCount == 0)
            {
                return Result.Wrap(default(SapB1Document));
            }

            Row row = result[0];

            return Result.Wrap(new SapB1Document
            {
                ObjType = (QualaroObjTypes)row.Get("ObjType", 0),
                PrimaryKey1 = row.Get("PrimaryKey1", (string)null),
                PrimaryKey2 = row.Get("PrimaryKey2", (string)null),
                CardCode = row.Get("CardCode", (string)null),
                CardName = row.Get("CardName", (string)null),
                SapReference = row.Get("SapReference", (string)null),
                DocumentDate = row.Get("DocDate", default(DateTime?)),
                DocNum = row.Get("DocNum", (string)null)
            });
        }
    }
}
