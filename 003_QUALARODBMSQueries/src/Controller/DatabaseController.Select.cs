/*
 * Reads rows into table definition objects. The typed selects create a fresh T to learn its table
 * and columns, append the caller's WHERE fragment and its parameters to a SELECT of all columns,
 * and copy each returned row into a T through UpdateColumnValues. SelectAllResultsWhere with an
 * instance builds that WHERE fragment from the columns set on the instance. Refresh re-reads the
 * non-key columns of one existing definition by its primary key. Overloads without an IDatabase
 * choose the database through GetDatabase.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    partial class DatabaseController
    {
        internal QueryResult<T> SelectFirstResultWhere<T>(Query whereQuery)
            where T : TableDefinitionBase, new()
        {
            Table table;
            try
            {
                table = new T().GetTable();
            }
            catch (InvalidOperationException exc)
            {
                return new QueryResult<T>(default, false, $"Invalid table: {typeof(T)}", exc, "");
            }
            Database.Database database = GetDatabase(table);

            return SelectFirstResultWhere<T>(whereQuery, database);
        }

        /// <summary>
        /// Failure codes are -1 for an invalid table, -2 when the query fails or finds no row, and
        /// -3 for an exception while reading. No ORDER BY is added, so which row counts as first
        /// depends on whereQuery.
        /// </summary>
        internal QueryResult<T> SelectFirstResultWhere<T>(Query whereQuery, IDatabase database)
            where T : TableDefinitionBase, new()
        {
            T tableDefinition;
            Table table;
            List<Column> columns;
            try
            {
                tableDefinition = new T();
                table = tableDefinition.GetTable();
                columns = tableDefinition.GetColumns().ToList();
            }
            catch (InvalidOperationException exc)
            {
                return new QueryResult<T>(default, -1, $"Invalid table: {typeof(T)}", exc, "");
            }

            Query q = $@"SELECT TOP 1
            {Query.ListEscapeColumns((tableDefinition).GetColumns().Select(c => c.Name))}
            FROM [{table.Name}] 
            {whereQuery}";
            // The text of whereQuery is interpolated as a plain string, so its parameters have to
            // be copied over. The SELECT list has no placeholders, so these parameters line up
            // with the ? marks in the WHERE part.
            q.Append(whereQuery.GetParams());

            try
            {
                var values = new Dictionary<string, object>();
                BufferedResultIterator it = database.RunQuery(q);

                if (!it.Success || it.RowCount == 0)
                    return new QueryResult<T>(tableDefinition, -2, it.Message, it.Exception, it.Query);

                Row row = it[0];

                foreach (var column in columns)
                {
                    values[column.Name] = row.GetObject(column.Name);
                }

                tableDefinition.UpdateColumnValues(values, true);
                return new QueryResult<T>(tableDefinition, true, string.Empty, null, it.Query);
            }
            catch (Exception exc)
            {
                return new QueryResult<T>(tableDefinition, -3, string.Empty, exc, Database.Database.QueryToString(q));
            }
        }

        /// <summary>
        /// An empty Query adds no WHERE clause, so every row of the table is read.
        /// </summary>
        internal QueryResult<List<T>> SelectAllResults<T>()
            where T : TableDefinitionBase, new()
        {
            return SelectAllResultsWhere<T>(new Query());
        }

        internal QueryResult<List<T>> SelectAllResults<T>(IDatabase database)
            where T : TableDefinitionBase, new()
        {
            return SelectAllResultsWhere<T>(new Query(), database);
        }

        internal QueryResult<List<T>> SelectAllResultsWhere<T>(T tableDefinition)
            where T : TableDefinitionBase, new()
        {
            if (tableDefinition == null)
                return new QueryResult<List<T>>(new List<T>(), true, "No Table definition!", null, string.Empty);

            Table table;
            try
            {
                table = tableDefinition.GetTable();
            }
            catch (InvalidOperationException exc)
            {
                return new QueryResult<List<T>>(null, false, $"Invalid table: {typeof(T)}", exc, "");
            }
            Database.Database database = GetDatabase(table);

            return SelectAllResultsWhere<T>(tableDefinition, database);
        }

        internal QueryResult<List<T>> SelectAllResultsWhere<T>(T tableDefinition, IDatabase database)
            where T : TableDefinitionBase, new()
        {
            if (tableDefinition == null)
                return new QueryResult<List<T>>(new List<T>(), true, "No Table definition!", null, string.Empty);

            // Hole alle Spaltenwerte mit "streng" nach Typen genormten Werten
            List<(Column, object)> tableValues = tableDefinition.GetColumnValues(true).Values.Where(c => tableDefinition.WasColumnSet(c.Item1.Name)).ToList();
            // Baue nur befüllte Spalten ein
            if (tableValues.Count == 0)
                return new QueryResult<List<T>>(new List<T>(), true, "No Columns to match", null, string.Empty);
            // Each set column becomes [col] = ?, joined with AND. Example: setting Name and Price
            // gives "WHERE [Name] = ? AND [Price] = ?" with two bound values. With nothing set,
            // the method has already returned an empty list marked as success instead of reading
            // every row.
            Query q = "WHERE " + tableValues.Select(c => $"[{c.Item1.Name}] = ?").Join(" AND ");
            // Werte hinzufügen
            q.Append(tableValues.Select(c => new OdbcParameter(c.Item1.Name, c.Item1.Type) { Value = c.Item2 }));

            return SelectAllResultsWhere<T>(q, database);
        }

        internal QueryResult<List<T>> SelectAllResultsWhere<T>(Query whereQuery)
            where T : TableDefinitionBase, new()
        {
            Table table;
            try
            {
                table = new T().GetTable();
            }
            catch (InvalidOperationException exc)
            {
                return new QueryResult<List<T>>(null, false, $"Invalid table: {typeof(T)}", exc, "");
            }
            Database.Database database = GetDatabase(table);

            return SelectAllResultsWhere<T>(whereQuery, database);
        }

        /// <summary>
        /// Codes mirror SelectFirstResultWhere: -1 for an invalid table, -2 when the query fails,
        /// and -3 for an exception while reading. A query that finds no rows is a success with an
        /// empty list.
        /// </summary>
        internal QueryResult<List<T>> SelectAllResultsWhere<T>(Query whereQuery, IDatabase database)
            where T : TableDefinitionBase, new()
        {
            List<T> result = new List<T>();

            T tableDefinition;
            Table table;
            List<Column> columns;
            try
            {
                tableDefinition = new T();
                table = tableDefinition.GetTable();
                columns = tableDefinition.GetColumns().ToList();
            }
            catch (InvalidOperationException exc)
            {
                return new QueryResult<List<T>>(null, -1, $"Invalid table: {typeof(T)}", exc, "");
            }

            Query q = $@"SELECT
            {Query.ListEscapeColumns((tableDefinition).GetColumns().Select(c => c.Name))}
            FROM [{table.Name}]
            {whereQuery}";
            q.Append(whereQuery.GetParams());

            try
            {
                var values = new Dictionary<string, object>();
                BufferedResultIterator it = database.RunQuery(q);

                if (!it.Success)
                    return new QueryResult<List<T>>(result, -2, it.Message, it.Exception, it.Query);

                // values is reused across rows, but every column key is overwritten for each row
                // before it is copied into a new T, so no value carries over from the previous
                // row.
                foreach (Row row in it)
                {
                    foreach (var column in columns)
                    {
                        values[column.Name] = row.GetObject(column.Name);
                    }
                    T td = new T();
                    td.UpdateColumnValues(values, true);
                    result.Add(td);
                }

                return new QueryResult<List<T>>(result, true, string.Empty, null, it.Query);
            }
            catch (Exception exc)
            {
                return new QueryResult<List<T>>(result, -3, string.Empty, exc, Database.Database.QueryToString(q));
            }
        }

        /// <summary>
        /// Re-reads one row by its primary key and writes the values back into the same definition
        /// instance.
        /// </summary>
        internal QueryResult Refresh<T>(T tableDefinition, params string[] limitColumns)
            where T : TableDefinitionBase
        {
            if (tableDefinition == null)
                return new QueryResult(false, "No Table definition!", null, string.Empty);

            Table table;
            try
            {
                table = tableDefinition.GetTable();
            }
            catch (InvalidOperationException exc)
            {
                return new QueryResult(false, $"Invalid table: {typeof(T)}", exc, "");
            }
            Database.Database database = GetDatabase(table);

            return Refresh(tableDefinition, database, limitColumns);
        }

        internal QueryResult Refresh<T>(T tableDefinition, IDatabase database, params string[] limitColumns)
            where T : TableDefinitionBase
        {
            if (tableDefinition == null)
                return new QueryResult(-1, "No Table definition!", null, string.Empty);

            Table table;
            List<Column> columns;
            try
            {
                table = tableDefinition.GetTable();
                columns = tableDefinition.GetColumns().ToList();
            }
            catch (InvalidOperationException exc)
            {
                return new QueryResult(-1, $"Invalid table: {typeof(T)}", exc, "");
            }

            var values = tableDefinition.GetColumnValues(true);
            var primaryKeys = values.Values.Where(v => v.Item1.IsPrimary).ToList();
            // Without limitColumns, every non-primary column is selected; otherwise only the named
            // columns are. Example: Refresh(def, "Name") re-reads Name alone.
            string escapedColumns = limitColumns.Length == 0 ? Query.ListEscapeColumns(values.Where(c => !c.Value.Item1.IsPrimary).Select(k => k.Key)) : Query.ListEscapeColumns(limitColumns);

            // The primary key values come from the instance itself, so they must be set before
            // refreshing. Failure codes are -2 for a failed query, -3 when no row is found, and -4
            // for an exception.
            Query q = $@"SELECT TOP 1
            {escapedColumns}
            FROM [{table.Name}] 
            WHERE {primaryKeys.Select(c => $"[{c.Item1.Name}] = ?").Join(" AND ")}";
            q.Append(primaryKeys.Select(c => new OdbcParameter(c.Item1.Name, c.Item1.Type) { Value = c.Item2 }));

            try
            {
                BufferedResultIterator it = database.RunQuery(q);
                if (!it.Success)
                    return new QueryResult<T>(tableDefinition, -2, it.Message, it.Exception, it.Query);
                else if (it.RowCount < 1)
                    return new QueryResult<T>(tableDefinition, -3, "Unable to read target row", null, it.Query);

                var resultValues = new Dictionary<string, object>();
                var row = it[0];
                // Only returned columns that match a known, non-primary column of the definition
                // are copied. A name in limitColumns that the definition does not have is selected
                // but then ignored.
                for (int i = 0; i < row.FieldCount; i++)
                {
                    string name = row.GetColumnName(i);
                    if (columns.Any(c => c.Name.Equals(name) && !c.IsPrimary))
                        resultValues[name] = row.GetObject(i);
                }

                tableDefinition.UpdateColumnValues(resultValues, true);

                return new QueryResult<T>(tableDefinition);
            }
            catch (Exception exc)
            {
                return new QueryResult<T>(tableDefinition, -4, string.Empty, exc, Database.Database.QueryToString(q));
            }
        }
    }
}
