/*
 * Writes the changed column values of one existing row back to its table. The overloads resolve
 * the database and an optional caller connection or transaction in the same way as Insert and
 * Delete. The IDatabase overload checks the columns, the update permission and ValidateConstraints
 * before dispatching on the marker interface. Each helper binds writable, non-primary columns that
 * are marked as set as SET [col] = ? pairs, followed by the key values for the WHERE clause, and
 * runs one UPDATE. Definitions with none of the five interfaces go to Update_SystemTable, which
 * locates the row by every primary column.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Provides methods for basic SELECT, INSERT, UPDATE and DELETE tasks on the given database using table definitions.
    /// </summary>
    partial class DatabaseController
    {
        /// <summary>
        /// Uses whichever database GetDatabase picks for the table, without a caller-supplied
        /// connection or transaction.
        /// </summary>
        internal CommandResult Update(TableDefinitionBase tableDefinition)
        {
            return Update(tableDefinition, null, null);
        }

        internal CommandResult Update(TableDefinitionBase tableDefinition, OdbcConnection connection)
        {
            return Update(tableDefinition, connection, null);
        }

        internal CommandResult Update(TableDefinitionBase tableDefinition, OdbcTransaction transaction)
        {
            return Update(tableDefinition, null, transaction);
        }

        /// <summary>
        /// Shared target of the overloads above. With no connection and no transaction the resolved
        /// Database is used directly; otherwise a transaction takes precedence over a connection.
        /// </summary>
        private CommandResult Update(TableDefinitionBase tableDefinition, OdbcConnection connection, OdbcTransaction transaction)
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
                return Update(tableDefinition, database);
            return Update(tableDefinition, transaction == null ? (IDatabase)new Connection(database, connection) : new Transaction(database, transaction));
        }

        /// <summary>
        /// Failure codes are -1 for an invalid table, missing columns or no update permission, and
        /// -2 for a failed ValidateConstraints. Unlike Delete and Insert, a definition that matches
        /// no interface does not get null back but is handled by Update_SystemTable.
        /// </summary>
        internal CommandResult Update(TableDefinitionBase tableDefinition, IDatabase database)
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
            if (!table.CanUpdate)
                return new CommandResult(0, -1, "Update not allowed!", null, string.Empty);
            Result constraintResult = tableDefinition.ValidateConstraints();
            if (!constraintResult.Success)
                return new CommandResult(0, -2, constraintResult.Message, constraintResult.Exception, string.Empty);
            // The first matching case wins; IDocument is tested before IDocumentLines, which
            // matters only for a type that implements both.
            switch (tableDefinition)
            {
                case INoObject noobj:
                    return Update_NoObject(tableDefinition, database);
                case IDocument doc:
                    return Update_Document(tableDefinition, database);
                case IDocumentLines doclin:
                    return Update_DocumentLine(tableDefinition, database);
                case IMasterData mstdat:
                    return Update_MasterData(tableDefinition, database);
                case IMasterDataLines mstdatlin:
                    return Update_MasterDataLine(tableDefinition, database);
            }
            return Update_SystemTable(tableDefinition, database);
        }

        // Einzelne Update Vorgänge ausgelagert, weil alle getrennt angepasst und erweitert werden können - ohne Funktionsstörungen.

        private CommandResult Update_NoObject(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            INoObject noObjectInfo = (INoObject)tableDefinition;
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // Name stays out of the SET clause unless UsesCodeAsName is true. Example: Code is
            // primary, and Name and Price are both set. With UsesCodeAsName false only Price is
            // updated; with it true, Name and Price are both updated.
            var vals = colsValues.Values.Where(c => !c.Item1.ReadOnly && !c.Item1.IsPrimary && tableDefinition.WasColumnSet(c.Item1.Name) && (noObjectInfo.UsesCodeAsName() || c.Item1.Name != "Name")).ToList();

            var primaryCols = colsValues.FirstOrDefault(c => c.Key == "Code");
            if (primaryCols.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No Code Column found in Table " + table.Name, null, string.Empty);

            foreach (var val in vals)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            // The Code value is added after all SET values so that it fills the last ?, the one in
            // the WHERE clause.
            oparams.Add(new OdbcParameter(primaryCols.Key, primaryCols.Value.Item2));
            Query q = $@"UPDATE [{table.Name}]
            SET    
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}] = ?"))}
            WHERE 
                [Code] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Update_MasterData(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // DocEntry is kept out of the SET clause even when it is not flagged primary. The row
            // itself is located by Code.
            var vals = colsValues.Values.Where(c => !c.Item1.ReadOnly && !c.Item1.IsPrimary && tableDefinition.WasColumnSet(c.Item1.Name) && c.Item1.Name != "DocEntry").ToList();

            var primaryCols = colsValues.FirstOrDefault(c => c.Key == "Code");
            if (primaryCols.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No Code Column found in Table " + table.Name, null, string.Empty);

            foreach (var val in vals)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            oparams.Add(new OdbcParameter(primaryCols.Key, primaryCols.Value.Item2));
            Query q = $@"UPDATE [{table.Name}]
            SET
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}] = ?"))}
            WHERE [Code] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Update_MasterDataLine(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            // The WHERE clause is built from every column flagged IsPrimary rather than from fixed
            // names.
            var vals = colsValues.Values.Where(c => !c.Item1.ReadOnly && !c.Item1.IsPrimary && tableDefinition.WasColumnSet(c.Item1.Name)).ToList();

            var primaryCols = colsValues.Values.Where(c => c.Item1.IsPrimary).ToList();

            foreach (var val in vals)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            // Key parameters follow the SET parameters, in the same order as the WHERE conditions.
            // Example: "SET [Qty] = ? WHERE [Code] = ? AND [LineId] = ?" is bound as Qty, then
            // Code, then LineId.
            foreach (var val in primaryCols)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            Query q = $@"UPDATE [{table.Name}]
            SET    
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}] = ?"))}
            WHERE 
                {string.Join(" AND ", primaryCols.Select(c => $"[{c.Item1.Name}] = ?"))}";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Update_Document(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var vals = colsValues.Values.Where(c => !c.Item1.ReadOnly && !c.Item1.IsPrimary && tableDefinition.WasColumnSet(c.Item1.Name)).ToList();

            // A document row is located by DocEntry alone, so a definition without that column is
            // refused before any parameter is built.
            var primaryCols = colsValues.FirstOrDefault(c => c.Key == "DocEntry");
            if (primaryCols.Equals(default(KeyValuePair<string, (Column, object)>)))
                return new CommandResult(0, false, "No DocEntry Column found in Table " + table.Name, null, string.Empty);

            foreach (var val in vals)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            oparams.Add(new OdbcParameter(primaryCols.Key, primaryCols.Value.Item2));
            Query q = $@"UPDATE [{table.Name}]
            SET    
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}] = ?"))}
            WHERE 
                [DocEntry] = ?";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Update_DocumentLine(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var vals = colsValues.Values.Where(c => !c.Item1.ReadOnly && !c.Item1.IsPrimary && tableDefinition.WasColumnSet(c.Item1.Name)).ToList();

            // As with master data lines, the row is located by every column flagged primary, with
            // the key parameters added after the SET parameters.
            var primaryCols = colsValues.Values.Where(c => c.Item1.IsPrimary).ToList();

            foreach (var val in vals)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            foreach (var val in primaryCols)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            Query q = $@"UPDATE [{table.Name}]
            SET    
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}] = ?"))}
            WHERE 
                {string.Join(" AND ", primaryCols.Select(c => $"[{c.Item1.Name}] = ?"))}";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }

        private CommandResult Update_SystemTable(TableDefinitionBase tableDefinition, IDatabase database)
        {
            Table table = tableDefinition.GetTable();
            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            var colsValues = tableDefinition.GetColumnValues(true);
            // Setze alle beschreibbaren Spalten zum Aktualisieren ein
            List<OdbcParameter> oparams = new List<OdbcParameter>();
            var vals = colsValues.Values.Where(c => !c.Item1.ReadOnly && !c.Item1.IsPrimary && tableDefinition.WasColumnSet(c.Item1.Name)).ToList();

            // The WHERE clause comes only from primary columns, so the method returns early when
            // no column is flagged primary.
            var primaryCols = colsValues.Values.Where(c => c.Item1.IsPrimary).ToList();
            if (primaryCols.Count == 0)
                return new CommandResult(0, false, "No PrimaryKey Column found in Table " + table.Name, null, string.Empty);

            foreach (var val in vals)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            foreach (var val in primaryCols)
            {
                Column col = val.Item1;
                object cval = val.Item2;
                oparams.Add(new OdbcParameter(col.Name, col.Type) { Value = cval });
            }
            Query q = $@"UPDATE [{table.Name}]
            SET    
                {string.Join(",", vals.Select(c => $"[{c.Item1.Name}] = ?"))}
            WHERE 
                {string.Join(" AND ", primaryCols.Select(c => $"[{c.Item1.Name}] = ?"))}";
            q.Append(oparams);
            return database.RunNonQuery(q);
        }
    }
}
