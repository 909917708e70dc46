/*
 * Answers metadata questions against the SAP database: whether a table carries the CKSDMSID or
 * CKSDMSFILEID user field, and which SAP object keys (SboId) point at a given DMS id, barcode id
 * or DocEntry. The per-type lookups share one path: they map the object type to a table name, load
 * its table definition, confirm the filter column exists, then select the primary-key columns and
 * turn each row into an SboId. A stored switch value decides whether an id is looked up as a
 * barcode or a DMS id.
 */
using QUALARO.DBMS.Database;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.Utility;
using System.Collections.Generic;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using System.Linq;
using static QUALARO.Globals.Utility.Strings;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.LookUp;
using System;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        public Result<bool> HasQualaroDmsIdField(QualaroObjTypes objType)
        {
            // A type with no known table gives a null name, which the string overload reports as a
            // failure.
            return HasQualaroDmsIdField(LookUp.GetTableName(objType));
        }

        public Result<bool> HasQualaroDmsIdField(string tableName)
        {
            if (tableName == null)
                return new Result<bool>(false, false, "No table name");

            // CUFD holds SAP's user-defined field registrations, so counting rows with this alias
            // on the table tells whether the field exists. The table name is bound as a parameter.
            var query = (Query)$@"SELECT COUNT(1) FROM [CUFD] WHERE [AliasID] = 'CKSDMSID' AND [TableID] = ?";
            query.AddParams(tableName);
            var result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success)
                return LogErrorGetResult(result, false);

            // A successful query with no value is read as absent rather than as an error, and any
            // count of 1 or more, such as 2, means present.
            if (!result.HasResult)
                return Result.Wrap(false);

            if (result.Value >= 1)
                return Result.Wrap(true);

            return Result.Wrap(false);
        }

        public Result<bool> HasQualaroDmsFileIdField(QualaroObjTypes objType)
        {
            return HasQualaroDmsFileIdField(LookUp.GetTableName(objType));
        }

        public Result<bool> HasQualaroDmsFileIdField(string tableName)
        {
            if (tableName == null)
                return new Result<bool>(false, false, "No table name");

            // Same check as HasQualaroDmsIdField, but for the CKSDMSFILEID alias.
            var query = (Query)$@"SELECT COUNT(1) FROM [CUFD] WHERE [AliasID] = 'CKSDMSFILEID' AND [TableID] = ?";
            query.AddParams(tableName);
            var result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success)
                return LogErrorGetResult(result, false);

            if (!result.HasResult)
                return Result.Wrap(false);

            if (result.Value >= 1)
                return Result.Wrap(true);

            return Result.Wrap(false);
        }

        public Result<List<SboId>> GetSboIdsByDmsIdOrBarcodeIdAndObjType(int anyId, QualaroObjTypes qualaroObjectType)
        {
            // The same anyId is read as a barcode id when the switch is true and as a DMS id
            // otherwise. A failed switch read stops before either lookup runs.
            var barcodeIdSwitchResult = GetMetaIdSwitchValue();
            if(!barcodeIdSwitchResult.Success)
                return LogErrorGetResult<List<SboId>>(barcodeIdSwitchResult);
            var useBarcodeId = barcodeIdSwitchResult.Value;
                    
            return useBarcodeId ? GetSboIdsByBarcodeIdAndObjType(anyId, qualaroObjectType) : GetSboIdsByDmsIdAndObjType(anyId, qualaroObjectType);
        }

        /// <summary>
        /// Using sap b1 documents
        /// </summary>
        public Result<List<SboId>> GetSboIdsByQualaroDmsId(int archiveId)
        {
            // The generated union subquery exposes ObjType, PrimaryKey1, PrimaryKey2 and
            // QualaroDmsId, so one query finds matches across the document types it covers.
            var query = (Query)$@"SELECT [SAP].[ObjType], [SAP].[PrimaryKey1], [SAP].[PrimaryKey2] FROM ({GenerateSapB1DocumentUnionQuerySboIdOnly(true)}) [SAP] WHERE [SAP].[QualaroDmsId] = ? ";
            query.AddParams(archiveId);
            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
                return LogErrorGetResult<List<SboId>>(result);

            var rtv = new List<SboId>();
            foreach (var row in result)
            {
                // Columns come back in select order: the integer type is cast to QualaroObjTypes
                // and both keys are read as strings.
                var objType = (QualaroObjTypes) row.Get<int>(0);
                var primaryKey1 = row.Get<string>(1);
                var primaryKey2 = row.Get<string>(2);
                var sboId = new SboId(objType, primaryKey1, primaryKey2);
                rtv.Add(sboId);
            }

            return Result.Wrap(rtv);
        }


        public Result<List<SboId>> GetSboIdsByDmsIdAndObjType(int qualaroDmsId, QualaroObjTypes objType)
        {
            var tableName = LookUp.GetTableName(objType);
            // Every failure below hands this empty list back with its message, so the early exits
            // still carry a list.
            var rtv = new List<SboId>();
            if (tableName == null)
                return Result.Fail($"ObjType {objType} has no known table", rtv);

            var tableResult = TableDefinitionBase.GetTable(tableName);
            if (!tableResult.Success)
                return LogErrorGetResult(tableResult, rtv);
            // The filter column is checked against the table definition first, so a table without
            // it fails with a message instead of sending a query that names an unknown column.
            if (!tableResult.Value.GetColumns().Any((c) => c.Name.Equals("U_CKSDMSID")))
                return Result.Fail("Table " + tableName + " has no CKSDMSID field", rtv);
            // Builds the select list from the primary-key columns in definition order. For
            // example, DocEntry alone gives "[DocEntry]" and Code plus LineId give "[Code],
            // [LineId]". Table and column names are interpolated into the text; only the id is a
            // parameter.
            var fieldNames = Strings.Join(tableResult.Value.GetPrimaryColumns().Select((c) => $"[{c.Name}]"), ", ");

            var query = (Query)$@"SELECT {fieldNames} FROM [{tableName}] WHERE [U_CKSDMSID]=?";
            query.AddParams(qualaroDmsId);
            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
                return LogErrorGetResult(result, rtv);

            foreach (var row in result)
            {
                // Each row holds just the selected key columns, so the SboId gets one string key
                // per primary column, in primary-column order. No matching rows gives an empty
                // list.
                var primaryKeys = new string[row.FieldCount];
                for (var i = 0; i < row.FieldCount; i++)
                    primaryKeys[i] = row.Get<string>(i);
                rtv.Add(new SboId(objType, primaryKeys));
            }

            return Result.Wrap(rtv);
        }

		public Result<List<SboId>> GetSboIdsByBarcodeIdAndObjType(int barcodeId, QualaroObjTypes objType)
        {
            var tableName = LookUp.GetTableName(objType);
            var rtv = new List<SboId>();
            if (tableName == null)
                return Result.Fail($"ObjType {objType} has no known table", rtv);

            var tableResult = TableDefinitionBase.GetTable(tableName);
            if (!tableResult.Success)
                return LogErrorGetResult(tableResult, rtv);
            // Same validation as the DMS lookup, here for the U_QUALARO_BarcodeID column.
            if (!tableResult.Value.GetColumns().Any((c) => c.Name.Equals("U_QUALARO_BarcodeID")))
                return Result.Fail("Table " + tableName + " has no U_QUALARO_BarcodeID field", rtv);
            var fieldNames = Strings.Join(tableResult.Value.GetPrimaryColumns().Select((c) => $"[{c.Name}]"), ", ");

            var query = (Query)$@"SELECT {fieldNames} FROM [{tableName}] WHERE [U_QUALARO_BarcodeID] = ?";
            // The barcode id is bound as text, so 42 becomes "42", whereas the DMS and DocEntry
            // lookups bind the integer directly.
            query.AddParams($"{barcodeId}");
            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
                return LogErrorGetResult(result, rtv);

            foreach (var row in result)
            {
                var primaryKeys = new string[row.FieldCount];
                for (var i = 0; i < row.FieldCount; i++)
                    primaryKeys[i] = row.Get<string>(i);
                rtv.Add(new SboId(objType, primaryKeys));
            }

            return Result.Wrap(rtv);
        }

        public Result<List<SboId>> GetSboIdsByDocEntryFieldAndObjType(int docEntry, QualaroObjTypes objType)
        {
            var tableName = LookUp.GetTableName(objType);
            var rtv = new List<SboId>();
            if (tableName == null)
                return Result.Fail($"ObjType {objType} has no known table", rtv);

            var tableResult = TableDefinitionBase.GetTable(tableName);
            if (!tableResult.Success)
                return LogErrorGetResult(tableResult, rtv);
            // DocEntry must exist as a column to filter on, whether or not it is among the primary
            // keys selected below.
            if (!tableResult.Value.GetColumns().Any(c => c.Name.Equals("DocEntry")))
                return Result.Fail("Table " + tableName + $" has no DocEntry field", rtv);
            var fieldNames = Strings.Join(tableResult.Value.GetPrimaryColumns().Select(c => $"[{c.Name}]"), ", ");

            var query = (Query)$@"SELECT {fieldNames} FROM [{tableName}] WHERE [DocEntry]=?";
            query.AddParams(docEntry);
            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
                return LogErrorGetResult(result, rtv);

            foreach (var row in result)
            {
                var primaryKeys = new string[row.FieldCount];
                for (var i = 0; i < row.FieldCount; i++)
                    primaryKeys[i] = row.Get<string>(i);
                rtv.Add(new SboId(objType, primaryKeys));
            }

            return Result.Wrap(rtv);
        }
    }
}
