/*
 * Deletes the one row that a table definition describes. The outer overloads resolve the table and
 * choose the SAP or QUALARO database through GetDatabase. They then either pass that Database on
 * directly or wrap a caller's ODBC connection or transaction in an IDatabase. The IDatabase
 * overload checks the columns and the table's delete permission, then dispatches on the
 * definition's marker interface. Each helper binds the row's key values (Code, Code and LineId,
 * DocEntry, or DocEntry and LineId) as ODBC parameters and runs a single DELETE statement through
 * IDatabase.RunNonQuery.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    partial class DatabaseController
    {
        /// <summary>
        /// Runs on whichever database GetDatabase picks for the table, without a caller-supplied
        /// connection or transaction.
        /// </summary>
        internal CommandResult Delete(TableDefinitionBase tableDefinition)
        {
            return Delete(tableDefinition, null, null);
        }

        internal CommandResult Delete(TableDefinitionBase tableDefinition, OdbcConnection connection)
        {
            return Delete(tableDefinition, connection, null);
        }

        internal CommandResult Delete(TableDefinitionBase tableDefinition, OdbcTransaction transaction)
        {
            return Delete(tableDefinition, null, transaction);
        }

        /// <summary>
        /// Shared target of the three overloads above. When connection and transaction are both
        /// null, the resolved Database itself serves as the IDatabase. Otherwise a non-null
        /// transaction takes precedence over the connection, so if both are passed only the
        /// transaction is used.
        /// </summary>
        private CommandResult Delete(TableDefinitionBase tableDefinition, OdbcConnection connection, OdbcTransaction transaction)
        {
            // A null definition is not treated as an error: the result carries zero rows and a
            // true flag, so a caller that checks only the flag sees nothing deleted and nothing
            // wrong.
            if (tableDefinition == null)
                return new CommandResult(0, true, "No Table definition!", null, string.Empty);

            Table table;
            try
            {
                // An InvalidOperationException from GetTable is turned into a failed result with
                // -1 and the definition's type name, instead of propagating to the caller.
                table = tableDefinition.GetTable();
            }
            catch (InvalidOperationException exc)
            {
                return new CommandResult(-1, false, $"Invalid table: {tableDefinition.GetType()}", exc, "");
            }
            // Routing is by table name: the three QUALARO tables listed in GetDatabase go to
            // QualaroDatabase, and every other table goes to SapDatabase.
            Database.Database database = GetDatabase(table);

            if (connection == null && transaction == null)
                return Delete(tableDefinition, database);
            return Delete(tableDefinition, transaction == null ? (IDatabase)new Connection(database, connection) : new Transaction(database, transaction));
        }

        /// <summary>
        /// Entry point for callers that already hold an IDatabase, such as a Database, a Connection
        /// or a Transaction wrapper. It repeats the null and table checks because it can be called
        /// directly, without the overloads above.
        /// </summary>
        internal CommandResult Delete(TableDefinitionBase tableDefinition, IDatabase database)
        {
            if (tableDefinition == null)
                return new CommandResult(0, true, "No Table definition!", null, string.Empty);

            Table table;
            try
            {
                table = tableDefinition.GetTable();
                // A definition with no columns cannot supply any key value, so it is rejected
                // before the permission check. The same -1 code is used as for an invalid table.
                if (!tableDefinition.GetColumns().Any())
                    return new CommandResult(-1, false, $"Invalid columns in table: {tableDefinition.GetType()}", null, "");
            }
            catch (InvalidOperationException exc)
            {
                return new CommandResult(-1, false, $"Invalid table: {tableDefinition.GetType()}", exc, "");
            }

            // Prüfung
            if (!table.CanDelete)
                return new CommandResult(0, false, "Delete not allowed!", null, string.Empty);

            // The first matching case wins, which matters only for a type that implements more
            // than one marker interface. A definition that implements none of the five falls
            // through, and the method returns null, so callers must handle a null result.
            switch (tableDefinition)
            {
                case INoObject noobj:
                    return Delete_NoObject(tableDefinition, database);
                case IDocument doc:
                    return Delete_Document(tableDefinition, database);
                case IDocumentLines doclin:
                    return Delete_DocumentLine(tableDefinition, database);
                case IMasterData mstdat:
                    return Delete_MasterData(tableDefinition, database);
                case IMasterDataLines mstdatlin:
                    return Delete_MasterDataLine(tableDefinition, database);
            }

            return null;
        }

        private CommandResult Delete_NoObject(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // Looks up the Code entry by its key in the strictly typed values. When no entry
            // matches, FirstOrDefault yields the default KeyValuePair with a null key, and the
            // comparison below detects that case.
            var primaryCols = colsValues.FirstOrDefault(c => c.Key == "Code");
            if (primaryCols.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No Code Column found in Table " + table.Name, null, string.Empty);

            // Only the Code value is bound. ODBC matches ? placeholders by position, not by
            // parameter name, so this single parameter fills the one placeholder in the WHERE
            // clause.
            oparams.Add(new OdbcParameter(primaryCols.Key, primaryCols.Value.Item2));
            // The table name is inserted as a bracketed identifier because identifiers cannot be
            // bound as parameters. Only the key value goes through a parameter.
            Query q = $@"DELETE FROM [{table.Name}] 
            WHERE [Code] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Delete_MasterData(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // Master data rows are also located by Code alone, so this builds the same statement
            // as Delete_NoObject.
            var primaryCols = colsValues.FirstOrDefault(c => c.Key == "Code");
            if (primaryCols.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No Code Column found in Table " + table.Name, null, string.Empty);

            oparams.Add(new OdbcParameter(primaryCols.Key, primaryCols.Value.Item2));
            Query q = $@"DELETE FROM [{table.Name}] 
            WHERE [Code] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Delete_MasterDataLine(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // Both Code and LineId must be present. A missing Code is reported before LineId is
            // looked up at all.
            var primaryColsCode = colsValues.FirstOrDefault(c => c.Key == "Code");
            if (primaryColsCode.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No Code Column found in Table " + table.Name, null, string.Empty);
            var primaryColsLine = colsValues.FirstOrDefault(c => c.Key == "LineId");
            if (primaryColsLine.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No LineId Column found in Table " + table.Name, null, string.Empty);

            oparams.Add(new OdbcParameter(primaryColsCode.Key, primaryColsCode.Value.Item2));
            oparams.Add(new OdbcParameter(primaryColsLine.Key, primaryColsLine.Value.Item2));
            Query q = $@"DELETE FROM [{table.Name}] 
            WHERE [Code] = ? AND [LineId] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Delete_Document(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // Documents are located by DocEntry alone, so this statement removes the header row of
            // that table. Rows in any line table are not part of this statement.
            var primaryCols = colsValues.FirstOrDefault(c => c.Key == "DocEntry");
            if (primaryCols.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No DocEntry Column found in Table " + table.Name, null, string.Empty);

            oparams.Add(new OdbcParameter(primaryCols.Key, primaryCols.Value.Item2));
            Query q = $@"DELETE FROM [{table.Name}] 
            WHERE [DocEntry] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Delete_DocumentLine(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var primaryColsDoc = colsValues.FirstOrDefault(c => c.Key == "DocEntry");
            if (primaryColsDoc.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No DocEntry Column found in Table " + table.Name, null, string.Empty);
            var primaryColsLine = colsValues.FirstOrDefault(c => c.Key == "LineId");
            if (primaryColsLine.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No LineId Column found in Table " + table.Name, null, string.Empty);

            // DocEntry is added before LineId to match the placeholder order in the WHERE clause
            // below.
            oparams.Add(new OdbcParameter(primaryColsDoc.Key, primaryColsDoc.Value.Item2));
            oparams.Add(new OdbcParameter(primaryColsLine.Key, primaryColsLine.Value.Item2));
            Query q = $@"DELETE FROM [{table.Name}] 
            WHERE [DocEntry] = ? AND [LineId] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }
    }
}
