/*
 * Inserts a new row described by a table definition and can generate its key columns inside the
 * INSERT statement itself. The overloads without completeFill derive it from the table: with
 * AutoGeneratePrimaryKeys set, completeFill is false and SQL subqueries compute the keys;
 * otherwise every column value comes from the definition. The core overload checks permission,
 * constraints and mandatory columns, then dispatches on the marker interface to a builder that
 * binds values as positional ODBC parameters. Every builder sends its statement through
 * TryRepeatNonQueryOnConstraintViolation, which re-runs it after an SQLSTATE 23000 failure, as can
 * happen when two inserts compute the same MAX+1 key.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Provides methods for basic SELECT, INSERT, UPDATE and DELETE tasks on the given database using table definitions.
    /// </summary>
    partial class DatabaseController
    {
        /// <summary>
        /// completeFill is the inverse of AutoGeneratePrimaryKeys. These four overloads call
        /// GetTable before any null check, so they need a non-null definition.
        /// </summary>
        internal CommandResult Insert(TableDefinitionBase tableDefinition)
        {
            return Insert(tableDefinition, !tableDefinition.GetTable().AutoGeneratePrimaryKeys);
        }

        internal CommandResult Insert(TableDefinitionBase tableDefinition, OdbcConnection connection)
        {
            return Insert(tableDefinition, !tableDefinition.GetTable().AutoGeneratePrimaryKeys, connection);
        }

        internal CommandResult Insert(TableDefinitionBase tableDefinition, OdbcTransaction transaction)
        {
            return Insert(tableDefinition, !tableDefinition.GetTable().AutoGeneratePrimaryKeys, transaction);
        }

        internal CommandResult Insert(TableDefinitionBase tableDefinition, IDatabase database)
        {
            return Insert(tableDefinition, !tableDefinition.GetTable().AutoGeneratePrimaryKeys, database);
        }

        internal CommandResult Insert(TableDefinitionBase tableDefinition, bool completeFill)
        {
            return Insert(tableDefinition, completeFill, null, null);
        }

        internal CommandResult Insert(TableDefinitionBase tableDefinition, bool completeFill, OdbcConnection connection)
        {
            return Insert(tableDefinition, completeFill, connection, null);
        }

        internal CommandResult Insert(TableDefinitionBase tableDefinition, bool completeFill, OdbcTransaction transaction)
        {
            return Insert(tableDefinition, completeFill, null, transaction);
        }

        /// <summary>
        /// Same routing as the other operations: with no connection and no transaction the resolved
        /// Database is used directly, and a transaction takes precedence over a connection.
        /// </summary>
        private CommandResult Insert(TableDefinitionBase tableDefinition, bool completeFill, OdbcConnection connection, OdbcTransaction transaction)
        {
            if (tableDefinition == null)
                return new CommandResult(0, true, "No Table definition!", null, string.Empty);

            Table table;
            try
            {
                table = tableDefinition.GetTable();
            }
            catch (InvalidOperationException exc)
            {
                return new CommandResult(-1, false, $"Invalid table: {tableDefinition.GetType()}", exc, "");
            }
            Database.Database database = GetDatabase(table);

            if (connection == null && transaction == null)
                return Insert(tableDefinition, completeFill, database);
            return Insert(tableDefinition, completeFill, transaction == null ? (IDatabase)new Connection(database, connection) : new Transaction(database, transaction));
        }

        /// <summary>
        /// Failure codes show which stage stopped the insert: -1 for an invalid table, missing
        /// columns or no insert permission; -2 for a failed ValidateConstraints; -3 for mandatory
        /// columns that were not set.
        /// </summary>
        internal CommandResult Insert(TableDefinitionBase tableDefinition, bool completeFill, IDatabase database)
        {
            if (tableDefinition == null)
                return new CommandResult(0, true, "No Table definition!", null, string.Empty);

            Table table;
            try
            {
                table = tableDefinition.GetTable();
                if (!tableDefinition.GetColumns().Any())
                    return new CommandResult(-1, -1, $"Invalid columns in table: {tableDefinition.GetType()}", null, "");
            }
            catch (InvalidOperationException exc)
            {
                return new CommandResult(-1, -1, $"Invalid table: {tableDefinition.GetType()}", exc, "");
            }

            // Prüfung
            if (!table.CanInsert)
                return new CommandResult(0, -1, "Insert not allowed!", null, string.Empty);
            Result constraintResult = tableDefinition.ValidateConstraints();
            if (!constraintResult.Success)
                return new CommandResult(0, -2, constraintResult.Message, constraintResult.Exception, string.Empty);
            // Collects every column the database would reject as empty: not nullable, never set on
            // the definition, and without a default value. GetColumnValues(false) is enough here
            // because only the Column metadata is read.
            List<string> mandatoryValuesNotSet = new List<string>();
            foreach (var value in tableDefinition.GetColumnValues(false).Values)
            {
                Column column = value.Item1;
                if (!column.CanBeNull && !tableDefinition.WasColumnSet(column.Name) && string.IsNullOrEmpty(column.DefaultValue))
                {
                    // When keys are generated in SQL, the columns the builders fill themselves are
                    // exempt. A matching case label runs continue and skips the Add; an unmatched
                    // column falls out of the switch and is recorded. Example: an IDocument with
                    // an unset, non-nullable DocEntry passes when completeFill is false but is
                    // reported as missing when it is true.
                    if (!completeFill)
                    {
                        switch (tableDefinition)
                        {
                            case INoObject _ when column.Name == "Code":
                            case INoObject noobj when column.Name == "Name" && noobj.UsesCodeAsName():
                            case IMasterData _ when column.Name == "DocEntry":
                            case IMasterData md when column.Name == "Code" && md.UsesDocEntryAsCode():
                            case IMasterDataLines _ when column.Name == "LineId":
                            case IMasterDataLines mdl when column.Name == "Code" && mdl.IsAutoIncrement():
                            case IDocument _ when column.Name == "DocEntry":
                            case IDocumentLines _ when column.Name == "DocEntry":
                            case IDocumentLines _ when column.Name == "LineId":
                                continue;
                        }
                    }
                    mandatoryValuesNotSet.Add(column.Name);
                }
            }
            // All missing names are reported at once, joined with commas, for example "Mandatory
            // values were not set: Name, Price".
            if (mandatoryValuesNotSet.Count > 0)
                return new CommandResult(0, -3, $"Mandatory values were not set: {mandatoryValuesNotSet.Join(", ")}", null, string.Empty);

            // Auswahl der Insert-Funktion
            switch (tableDefinition)
            {
                // Here IDocumentLines is tested before IDocument, the reverse of Delete and
                // Update; the order matters only for a type that implements both. A definition
                // that matches no case gets null back.
                case INoObject noobj:
                    return Insert_NoObject(tableDefinition, completeFill, database);
                case IDocumentLines lines:
                    return Insert_DocumentLines(tableDefinition, completeFill, database);
                case IDocument doc:
                    return Insert_Document(tableDefinition, completeFill, database);
                case IMasterData data:
                    return Insert_MasterData(tableDefinition, completeFill, database);
                case IMasterDataLines lines:
                    return Insert_MasterDataLine(tableDefinition, completeFill, database);
            }

            return null;
        }

        #region Insert-Funktionen

        /// <summary>
        /// With completeDataFill, every column value is bound and inserted as given. Otherwise Code
        /// is left out of the bound values and filled with the next integer above the table's
        /// numeric maximum Code. When UsesCodeAsName is true, Name is left out as well and receives
        /// the same computed number.
        /// </summary>
        private CommandResult Insert_NoObject(TableDefinitionBase tableDefinition, bool completeDataFill, IDatabase database)
        {
            INoObject opInfo = (INoObject)tableDefinition;
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Parameter zusammenstellen
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // Example: columns Code, Name and Price with UsesCodeAsName true and completeDataFill
            // false leave only Price in vals. With UsesCodeAsName false, Name stays in vals and is
            // bound from the definition.
            var vals = colsValues.Values.Where(c => completeDataFill || (c.Item1.Name != "Code" && (c.Item1.Name != "Name" || !opInfo.UsesCodeAsName()))).ToList();
            foreach (var item in vals)
            {
                Column col = item.Item1;
                object val = item.Item2;
                // Parameters are added in vals order so that they line up with the placeholder
                // list, which follows the generated key expressions in VALUES.
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = val });
            }
            // Query zusammenstellen
            Query q = $@"INSERT INTO [{table.Name}]
            (
                {(completeDataFill ? string.Empty : "[Code], ")}
                {(completeDataFill || !opInfo.UsesCodeAsName() ? string.Empty : "[Name], ")}
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}]"))}
            )
            VALUES
            (
                {(completeDataFill ? string.Empty : $"(SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [{table.Name}]),")}
                {(completeDataFill || !opInfo.UsesCodeAsName() ? string.Empty : $"(SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [{table.Name}])")}
                {(vals.Count > 0 ? (completeDataFill || !opInfo.UsesCodeAsName() ? string.Empty : ", ") + Query.PlaceholderList(vals.Count) : string.Empty)}
            )";
            // The subqueries cast Code to INT, so the existing Code values must be numeric.
            // COALESCE turns an empty table into 0 + 1 = 1. Example: stored Codes '1', '7' and '3'
            // give 8.
            q.Append(oparams);
            // A concurrent insert can compute the same MAX+1 value and hit a key constraint, which
            // is the failure the retry helper repeats on.
            return TryRepeatNonQueryOnConstraintViolation(database, q);

        }
        /// <summary>
        /// When keys are generated, DocEntry receives MAX(DocEntry)+1. When UsesDocEntryAsCode is
        /// true, Code receives the same number, and both columns are left out of the bound values.
        /// Unlike the Code subquery, DocEntry is used as a number without a CAST.
        /// </summary>
        private CommandResult Insert_MasterData(TableDefinitionBase tableDefinition, bool completeDataFill, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);

            var masterData = (IMasterData)tableDefinition;

            // Parameter zusammenstellen
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var vals = colsValues.Values.Where(c => completeDataFill || (c.Item1.Name != "DocEntry" && (c.Item1.Name != "Code" || !masterData.UsesDocEntryAsCode()))).ToList();
            foreach (var item in vals)
            {
                Column col = item.Item1;
                object val = item.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = val });
            }
            // Query zusammenstellen
            Query q = $@"INSERT INTO [{table.Name}]
            (
                {(completeDataFill ? string.Empty : "[DocEntry], ")}
                {(completeDataFill ? string.Empty : (masterData.UsesDocEntryAsCode() ? "[Code], " : string.Empty))}
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}]"))}
            )
            VALUES
            (
                {(completeDataFill ? string.Empty : $"(SELECT COALESCE(MAX([DocEntry]), 0) + 1 FROM [{table.Name}]),")}                
                {(completeDataFill ? string.Empty : (masterData.UsesDocEntryAsCode() ? $"(SELECT COALESCE(MAX([DocEntry]), 0) + 1 FROM [{table.Name}])," : string.Empty))}                
                {Query.PlaceholderList(vals.Count)}
            )";
            // Example: stored DocEntry values 10 and 12 make the new row's DocEntry 13, and an
            // empty table gives 1.
            q.Append(oparams);
            return TryRepeatNonQueryOnConstraintViolation(database, q);
        }

        /// <summary>
        /// The column list uses every key of colsValues in its own order. The VALUES list starts
        /// with a Code expression and a LineId expression and then adds placeholders for vals. When
        /// completeDataFill is false, this therefore depends on Code and LineId being the first two
        /// entries that GetColumnValues returns.
        /// </summary>
        private CommandResult Insert_MasterDataLine(TableDefinitionBase tableDefinition, bool completeDataFill, IDatabase database)
        {
            var mdl = (IMasterDataLines)tableDefinition;
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var vals = colsValues.Values.Where(c => completeDataFill || (c.Item1.Name != "Code" && c.Item1.Name != "LineId")).ToList();

            // If a Code was set and the table does not auto-increment, the new line joins that
            // Code and gets LineId = MAX(LineId)+1 within it. Otherwise a new numeric Code is
            // computed as MAX+1, and the line starts at LineId 0.
            bool getNewCode = true;
            if (!completeDataFill && !mdl.IsAutoIncrement() && tableDefinition.WasColumnSet("Code"))
            {
                getNewCode = false;
                oparams.Add(new OdbcParameter("Code", colsValues["Code"].Item2));
                oparams.Add(new OdbcParameter("CodeForLineId", colsValues["Code"].Item2));
            }

            foreach (var item in vals)
            {
                Column col = item.Item1;
                object val = item.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = val });
            }
            Query q = $@"INSERT INTO [{table.Name}]
            (
                {string.Join(",", colsValues.Select(c => $"[{c.Key}]"))}
            )
            VALUES
            (
                {(completeDataFill ? string.Empty : (!getNewCode ? "?," : $"(SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [{table.Name}]),"))}
                {(completeDataFill ? string.Empty : (getNewCode ? "0" : $"(SELECT COALESCE(MAX([LineId]), -1) + 1 FROM [{table.Name}] WHERE [Code] = ?)"))}
                {(vals.Count > 0 ? (completeDataFill ? string.Empty : ", ") + Query.PlaceholderList(vals.Count) : string.Empty)}
            )";
            q.Append(oparams);
            return TryRepeatNonQueryOnConstraintViolation(database, q);
        }

        /// <summary>
        /// A generated DocEntry is MAX(DocEntry)+1, or 1 for an empty table. With completeDataFill,
        /// the caller's DocEntry is inserted like any other column.
        /// </summary>
        private CommandResult Insert_Document(TableDefinitionBase tableDefinition, bool completeDataFill, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var vals = colsValues.Values.Where(c => completeDataFill || c.Item1.Name != "DocEntry").ToList();
            foreach (var item in vals)
            {
                Column col = item.Item1;
                object val = item.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = val });
            }
            Query q = $@"INSERT INTO [{table.Name}]
            (
                {(completeDataFill ? string.Empty : "[DocEntry], ")}
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}]"))}
            )
            VALUES
            (
                {(completeDataFill ? string.Empty : $"(SELECT COALESCE(MAX([DocEntry]), 0) + 1 FROM [{table.Name}]),")}
                {Query.PlaceholderList(vals.Count)}
            )";
            q.Append(oparams);
            return TryRepeatNonQueryOnConstraintViolation(database, q);
        }

        /// <summary>
        /// A line row takes its DocEntry either from the definition, when it was set, or as a new
        /// MAX+1. Its LineId is the next number under the DocEntry bound to the subquery.
        /// </summary>
        private CommandResult Insert_DocumentLines(TableDefinitionBase tableDefinition, bool completeDataFill, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            var colsValues = tableDefinition.GetColumnValues(true);
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var vals = colsValues.Values.Where(c => completeDataFill || (c.Item1.Name != "DocEntry" && c.Item1.Name != "LineId")).ToList();
            bool getNewDocEntry = false;
            if (!completeDataFill)
            {
                // When no DocEntry was set, the subquery's ? is bound to 0, so LineId becomes the
                // next line found under DocEntry 0, and 0 when there is none.
                getNewDocEntry = !tableDefinition.WasColumnSet("DocEntry");

                // The DocEntry entry's column type is reused for both bound parameters, so the
                // values are sent with that column's type.
                var entryvalue = colsValues["DocEntry"];
                Column col = entryvalue.Item1;
                object val = entryvalue.Item2;
                if (!getNewDocEntry)
                {
                    oparams.Add(new OdbcParameter("DocEntry", col.Type) { Value = val });
                    oparams.Add(new OdbcParameter("DocEntryForLineId", col.Type) { Value = val });
                }
                else
                {
                    oparams.Add(new OdbcParameter("DocEntryForLineId", col.Type) { Value = 0 });
                }
            }
            foreach (var item in vals)
            {
                Column col = item.Item1;
                object val = item.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = val });
            }
            // As in Insert_MasterDataLine, the column list follows colsValues while VALUES begins
            // with the DocEntry and LineId expressions. This relies on those two columns coming
            // first in that order.
            Query q = $@"INSERT INTO [{table.Name}]
            (
                {string.Join(",", colsValues.Select(c => $"[{c.Key}]"))}
            )
            VALUES
            (
                {(completeDataFill ? string.Empty : (!getNewDocEntry ? "?," : $"(SELECT COALESCE(MAX([DocEntry]), 0) + 1 FROM [{table.Name}]),"))}
                {(completeDataFill ? string.Empty : $"(SELECT COALESCE(MAX([LineId]), -1) + 1 FROM [{table.Name}] WHERE [DocEntry] = ?)")}
                {(vals.Count > 0 ? (completeDataFill ? string.Empty : ", ") + Query.PlaceholderList(vals.Count) : string.Empty)}
            )";
            q.Append(oparams);
            return TryRepeatNonQueryOnConstraintViolation(database, q);
        }
        #endregion

        /// <summary>
        /// Runs the statement at most three times in total. It retries only when the last run
        /// failed with an OdbcException that carries SQLSTATE 23000; any other failure, or an
        /// exception of another type, stops at once. Example: fail with 23000, fail with 23000,
        /// then succeed gives repeats = 2 and a message prefixed "Query repeated 2 times".
        /// </summary>
        private CommandResult TryRepeatNonQueryOnConstraintViolation(IDatabase database, Query query)
        {
            const int maxAttempts = 3;
            CommandResult result = database.RunNonQuery(query);
            int repeats = 0;
            while (!result.Success && repeats < maxAttempts - 1)
            {
                if (!(result.Exception is OdbcException odbcException))
                    break;
                // SQLSTATE 23000: integrity constraint violation
                if (!OdbcErrorCodes.GetErrorCodes(odbcException).Any(c => c == "23000"))
                    break;
                Logger.Warning($"Attempt #{repeats + 1}/{maxAttempts} failed with a constraint violation, trying again");
                result = database.RunNonQuery(query);
                repeats++;
            }
            // The result is rebuilt only to prepend the repeat count. Rows, code, exception, query
            // text and elapsed time are all taken from the last attempt.
            if (repeats > 0)
                result = new CommandResult(result.AffectedRows, result.Code, $"Query repeated {repeats} times" + Environment.NewLine + result.Message, result.Exception, result.Query, result.ElapsedTime);
            return result;
        }
    }
}
