using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using QUALARO.DBMS.Database;
using System.Reflection;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link
{
    /// <summary>
    /// An object containing informationa about a database table
    /// </summary>
    public sealed class Table : IEquatable<Table>
    {
        /// <summary>
        /// The name of the database table
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// A description of the table
        /// </summary>
        public string Description { get; }
        /// <summary>
        /// A dictionary of the columns in the database table indexed by the columns name
        /// </summary>
        internal readonly Dictionary<string, Column> Columns;
        /// <summary>
        /// An indicator whethers the table can be inserted rows into or not
        /// </summary>
        public bool CanInsert { get; }
        /// <summary>
        /// An indicator whether the table can be queried or not
        /// </summary>
        public bool CanSelect { get; }
        /// <summary>
        /// An indicator whether the table can be updated or not
        /// </summary>
        public bool CanUpdate { get; }
        /// <summary>
        /// An indicator whether rows can be deleted from the table or not
        /// </summary>
        public bool CanDelete { get; }
        /// <summary>
        /// An indicator whether the database takes care of automatically generating the tables primary keys
        /// </summary>
        public bool AutoGeneratePrimaryKeys { get; }

        public enum ModificationPermission
        {
            /// <summary>
            /// Nothing can be changes
            /// </summary>
            None,
            /// <summary>
            /// The columns can be changes
            /// </summary>
            ColumnsOnly,
            /// <summary>
            /// All aspects can be changed
            /// </summary>
            Full
        }
        public ModificationPermission ModifyFlag { get; }

        internal Table(Table copy)
        {
            Name = copy.Name; Description = copy.Description;
            CanInsert = copy.CanInsert; CanSelect = copy.CanSelect;
            CanUpdate = copy.CanUpdate; CanDelete = copy.CanDelete;
            AutoGeneratePrimaryKeys = copy.AutoGeneratePrimaryKeys;
            ModifyFlag = copy.ModifyFlag;
            // Columns are copied one by one, but each copy's Parent still refers to the source
            // table.
            Columns = copy.Columns.ToDictionary(pair => pair.Key, pair => new Column(pair.Value));
        }
        internal Table(string name, string description, IEnumerable<Column> columns,
            bool canInsert, bool canSelect, bool canUpdate, bool canDelete, bool autoGeneratePrimaryKeys,
            ModificationPermission modifyFlag)
        {
            Name = name; Description = description;
            // A duplicate column name throws ArgumentException, and a null name throws
            // ArgumentNullException.
            Columns = columns.ToDictionary(c => c.Name, c => c);
            CanInsert = canInsert; CanSelect = canSelect; CanUpdate = canUpdate; CanDelete = canDelete;
            AutoGeneratePrimaryKeys = autoGeneratePrimaryKeys; ModifyFlag = modifyFlag;
        }

        /// <summary>
        /// Gets the column of the specified name
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        /// <returns>The column of the specified name</returns>
        /// <exception cref="ArgumentException">Thrown if no column by this name exists in the table</exception>
        public Column GetColumn(string columnName)
        {
            // Column names are matched case-sensitively; a null name throws ArgumentNullException
            // before this message is built.
            if (!Columns.TryGetValue(columnName, out Column column))
                throw new ArgumentException("Table " + Name + " does not contain a column \"" + columnName + "\"");
            return column;
        }
        /// <summary>
        /// Gets the columns contained in the table ordered according to their Weight
        /// </summary>
        /// <returns>An enumerable of the tables columns ordered by their Weight</returns>
        public IEnumerable<Column> GetColumns()
        {
            // Sorting uses Column.CompareTo: by Weight, then by Name.
            return Columns.Values.OrderBy(c => c);
        }

        /// <summary>
        /// Gets the primary columns of the table, ordered according to their Weight
        /// </summary>
        /// <returns>The primary columns of the table</returns>
        public IEnumerable<Column> GetPrimaryColumns()
        {
            return Columns.Values.Where(c => c.IsPrimary).OrderBy(c => c);
        }
        /// <summary>
        /// The number of columns in the table
        /// </summary>
        /// <returns>The number of columns in the table</returns>
        public int GetColumnCount()
        {
            return Columns.Count;
        }


        public bool Equals(Table other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // With equal counts, finding every key of this table in the other proves that both
            // tables have the same column names.
            if (Name != other.Name || Description != other.Description
                || CanInsert != other.CanInsert || CanSelect != other.CanSelect || CanUpdate != other.CanUpdate
                || CanDelete != other.CanDelete || AutoGeneratePrimaryKeys != other.AutoGeneratePrimaryKeys
                || ModifyFlag != other.ModifyFlag || Columns.Count != other.Columns.Count)
                return false;

            foreach (var column in Columns.Keys)
            {
                if (!other.Columns.ContainsKey(column))
                    return false;
                // Column equality also compares Parent, which leads back into this method for the
                // owning tables.
                if (!Columns[column].Equals(other.Columns[column]))
                    return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            return obj is Table table && Equals(table);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (Columns != null ? Columns.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Description != null ? Description.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ CanInsert.GetHashCode();
                hashCode = (hashCode * 397) ^ CanSelect.GetHashCode();
                hashCode = (hashCode * 397) ^ CanUpdate.GetHashCode();
                hashCode = (hashCode * 397) ^ CanDelete.GetHashCode();
                hashCode = (hashCode * 397) ^ AutoGeneratePrimaryKeys.GetHashCode();
                hashCode = (hashCode * 397) ^ ModifyFlag.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Table definition attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class TableAttribute : Attribute
    {
        private readonly Table _table;
        /// <summary>
        /// Get a copy of the table
        /// </summary>
        public Table Table => new Table(_table);
        /// <summary>
        /// Defines the database table of the annotated class
        /// </summary>
        /// <param name="name">Name of the database table</param>
        /// <param name="description">A describtion of the table</param>
        /// <param name="canInsert">An indicator regarding whether rows can be inserted into the database table</param>
        /// <param name="canSelect">An indicator regarding whether rows can be queried from the database table</param>
        /// <param name="autoGeneratePrimaryKeys">An indicator regarding whether the primary keys are generated by the database</param>
        /// <param name="canUpdate">An indicator regarding whether rows can be updated in the database table</param>
        /// <param name="canDelete">An indicator regarding whether rows can be deleted from the database table</param>
        /// <param name="modificationPermission">How the database tables structure can be modified</param>
        public TableAttribute(string name, string description, bool canInsert, bool canSelect, bool canUpdate, bool canDelete,
            bool autoGeneratePrimaryKeys = true, Table.ModificationPermission modificationPermission = Table.ModificationPermission.None)
        {
            // The table starts with no columns; registration adds them from the annotated
            // properties.
            _table = new Table(name, description, Array.Empty<Column>(), canInsert, canSelect, canUpdate, canDelete, autoGeneratePrimaryKeys, modificationPermission);
        }
    }

    /// <summary>
    /// An abstract base for the definition of a row field contained in a database table
    /// </summary>
    public abstract class TableDefinitionBase : IEquatable<TableDefinitionBase>
    {
        /// <summary>
        /// Columns set by collections inserted into a database table later set their name in this collection
        /// </summary>
        private readonly HashSet<string> _setColumns;

        /// <summary>
        /// A dictionary of the table definitions present in the assembly. The keys of the dictionary are the Type definitions of the TableDefinition derived class that defines the database table
        /// </summary>
        private static readonly Dictionary<Type, Table> TypesToTables;

        /// <summary>
        /// A dictionary of the database table names and their CLR TableDefinition Type
        /// </summary>
        private static readonly Dictionary<string, Type> TableNamesToType;

        /// <summary>
        /// A dictionary mapping the CLR TableDefinition Type to another dictionary that maps the property name of the Row implementation property to its corresponding Column
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, Column>> TableToPropertyToColumn;

        /// <summary>
        /// Associates a database table abstraction to its implementation
        /// </summary>
        private static readonly Dictionary<Type, Type> BaseToRow;

        /// <summary>
        /// Updates the columns of the derived type using a column name to value dictionary
        /// </summary>
        /// <param name="values">Dictionary containing column names as keys and their corresponding (non-DB-) value as the values</param>
        internal abstract void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues);

        /// <summary>
        /// Gets all the tables columns with their set values ignoring columns with neither name nor CLR value
        /// </summary>
        /// <returns>A dictionary of the tables columns' names with their values</returns>
        internal abstract Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues);

        /// <summary>
        /// Gets the names of the primary key columns
        /// </summary>
        public abstract string[] GetPrimaryKeyColumns();

        /// <summary>
        /// Gets the values of the primary keys
        /// </summary>
        public abstract string[] GetPrimaryKeys();

        /// <summary>
        /// Sets the values of the primary keys
        /// </summary>
        public abstract Result SetPrimaryKeys(params string[] keys);

        /// <summary>
        /// Gets the number of primary keys
        /// </summary>
        public abstract int GetPrimaryKeyCount();



        /// <summary>
        /// private protected: only types in this assembly can derive from this class.
        /// </summary>
        private protected TableDefinitionBase()
        {
            _setColumns = new HashSet<string>();
        }



        /// <summary>
        /// Gets the associated database table of this table definition
        /// </summary>
        /// <returns>A table object</returns>
        /// <exception cref="InvalidOperationException">Thrown if the type is not contained in the fixed set of database table definitions</exception>
        public Table GetTable()
        {
            Type t = GetType();
            // The lookup uses the exact runtime type. Unlike GetTable(Type), an abstract base is
            // not mapped through BaseToRow here.
            if (!TypesToTables.TryGetValue(t, out Table table))
                throw new InvalidOperationException($"Type {t} is not a registered table");
            return table;
        }
        /// <summary>
        /// Get all columns of this table with their name and CLR value
        /// </summary>
        /// <returns>All columns of this table with their name and CLR value</returns>
        public IEnumerable<Column> GetColumns()
        {
            return GetTable().GetColumns();
        }

        /// <summary>
        /// Resets all flags whether a column was set or not
        /// </summary>
        public void ResetColumnSetFlags()
        {
            _setColumns.Clear();
        }
        /// <summary>
        /// Returns whether the column of the specified name was set or not
        /// </summary>
        /// <param name="columnName">The name of the column</param>
        /// <returns>True if it was set, false if not</returns>
        /// <exception cref="ArgumentNullException">Thrown if "columnName" is null</exception>
        public bool WasColumnSet(string columnName)
        {
            return _setColumns.Contains(columnName);
        }

        /// <summary>
        /// <para>Updates the values of the row from the specified DataRow</para>
        /// <para>(throws an exception if the DataRow is structured differently than specified in the table
        /// definition.</para>
        /// </summary>
        /// <param name="row">The row to update the values and columns from</param>
        public void UpdateFromRow(Row row)
        {
            // Blank column names are skipped, and a repeated name throws instead of silently
            // overwriting a value. The values are passed on as database values.
            Dictionary<string, object> columns = new Dictionary<string, object>(row.FieldCount);
            for (int i = 0; i < row.FieldCount; i++)
            {
                string columnName = row.GetColumnName(i);

                if (string.IsNullOrWhiteSpace(columnName))
                    continue;

                if (columns.ContainsKey(columnName))
                    throw new Exception($"The row contains more than one column named \"{columnName}\"");

                object value = row.GetObject(i);
                columns.Add(columnName, value);
            }
            UpdateColumnValues(columns, true);
        }



        /// <summary>
        /// Called by the values to indicate their value changed, to may be their own value changed, but also their valid values. Otherwise constraints may not have a useful value
        /// </summary>
        /// <returns></returns>
        internal Result ValidateConstraints()
        {
            // CLR values are read here, so a null column shows up as null or DBNull.Value and is
            // caught by the checks below.
            var columnVals = GetColumnValues(false);
            List<string> validationFailed = new List<string>();

            foreach (var (column, value) in columnVals.Values)
            {
                // A null column has no metadata, as with VoidTableRow entries, and its value is
                // never checked.
                if (column != null && !column.CanBeNull)
                {
                    // Row value of this column is DNull
                    if (DBNull.Value.Equals(value) || value == null)
                    {
                        validationFailed.Add(column.Name);
                    }
                }
            }
            // NOT NULL violations are reported on their own and return before the range check, so
            // the list is still empty when range failures are collected.
            if (validationFailed.Count > 0)
                return new Result(false, "NULL values in columns marked as NOT NULL: "+validationFailed.Join(", "), null);

            foreach (var (column, value) in columnVals.Values)
            {
                if (column != null && !column.ValidValues.Equals(ValidValues.None))
                {
                    // On a nullable column, null passes even when a value range is set.
                    if (column.CanBeNull && (DBNull.Value.Equals(value) || value == null))
                        continue;
                    if (!column.ValidValues.IsValid(value))
                    {
                        validationFailed.Add(column.Name);
                    }
                }
            }
            if (validationFailed.Count > 0)
                return new Result(false, "Values out of range of ValidValues: " + validationFailed.Join(", "), null);

            return Result.SuccessResult;
        }



        /// <summary>
        /// Gets a columns information
        /// </summary>
        /// <param name="property">Name of the property that maps the column</param>
        /// <returns>Column object</returns>
        /// <exception cref="ArgumentException">Thrown if the property is not mapped as column</exception>
        private protected Column GetColumn(string property)
        {
            Type t = GetType();
            if (!TableToPropertyToColumn.TryGetValue(t, out var propertyToColumn))
                throw new ArgumentException($"Type {t} is not a registered table");
            if (!propertyToColumn.TryGetValue(property, out var column))
                throw new ArgumentException($"Type {t} has no property \"{property}\" registered as column");
            return column;
        }
        /// <summary>
        /// Gets a read-only dictionary that maps the names of the classes properties to Column objects
        /// </summary>
        /// <returns>Dictionary mapping the classes property name to Column objects</returns>
        /// <exception cref="ArgumentException">Thrown if this table is not registered</exception>
        private protected ReadOnlyDictionary<string, Column> GetPropertyColumns()
        {
            Type t = GetType();
            if (!TableToPropertyToColumn.TryGetValue(t, out var propertyToColumn))
                throw new ArgumentException($"Type {t} is not a registered table");
            return new ReadOnlyDictionary<string, Column>(propertyToColumn);
        }

        /// <summary>
        /// Tries to get a value from the dictionary using the column name of the field specified
        /// </summary>
        /// <typeparam name="T">The CLR type used by the field to store the value</typeparam>
        /// <param name="field">Field to take the name of the column to read from</param>
        /// <param name="values">Dictionary to read from</param>
        private protected void UpdateColumnFromValues<T>(ref ValueColumn<T> field, IDictionary<string, object> values, bool valuesAreDbValues)
        {
            if (field.Column == null)
                throw new ArgumentException($"Missing 'Column' identifier", nameof(field));
            // A column missing from the dictionary leaves the field unchanged and does not mark it
            // as set.
            if (values.TryGetValue(field.Column.Name, out var value))
                UpdateColumn<T>(ref field, value, valuesAreDbValues);
        }
        /// <summary>
        /// Explicitly updates the field, converting the passed value to the correct type and throws an exception if the conversion fails
        /// </summary>
        /// <typeparam name="T">CLR Field storage type</typeparam>
        /// <param name="field">Field to update</param>
        /// <param name="value">Value to write to the field</param>
        private protected void UpdateColumn<T>(ref ValueColumn<T> field, object value, bool valueIsDbValue = false)
        {
            ValueColumn<T> dbCol;
            try
            {
                // Values read from the database are converted using the column's metadata; CLR
                // values are converted without it.
                dbCol = valueIsDbValue ? ValueColumn<T>.FromDbObject(field.Column, value, true) : ValueColumn<T>.FromObject(value, true);
            }
            catch (Exception ex)
            {
                // The target column and the offending value are attached to the exception, and the
                // bare throw keeps its stack trace.
                ex.Data["TargetColumn"] = field.Column?.ToString();
                ex.Data["Value"] = value;
                throw;
            }
            UpdateColumn(ref field, dbCol);
        }
        /// <summary>
        /// Explicitly updates the value of the field, throws an exception if the invariants are not kept
        /// </summary>
        /// <typeparam name="T">CLR storage type</typeparam>
        /// <param name="field">Field to update</param>
        /// <param name="value">Value to write into the field</param>
        private protected void UpdateColumn<T>(ref ValueColumn<T> field, ValueColumn<T> value)
        {
            if (field.Column == null)
                throw new ArgumentException($"Missing 'Column' identifier", nameof(field));
            // The null check comes before any assignment, so a rejected value leaves both the
            // field and its set flag unchanged.
            if (value.IsNull && !field.Column.CanBeNull)
                throw new NoNullAllowedException($"{GetTable().Name}.{field.Column.Name}");
            field.IsNull = value.IsNull;
            field.Value = value.Value;
            // The column counts as set even when the new value equals the old one.
            _setColumns.Add(field.Column.Name);
        }

        /// <summary>
        /// Assigns the column to the field
        /// </summary>
        private protected void SetColumn<T>(ref ValueColumn<T> field, Column column)
        {
            field = (ValueColumn<T>)column;
        }
        
        private protected void AddColumnToDictionary<T>(ref ValueColumn<T> field, Dictionary<string, (Column column, object value)> columns, bool valuesAreDbValues)
        {
            if (field.Column == null)
                throw new ArgumentException($"Missing 'Column' identifier", nameof(field));
            // Add throws if two fields map to the same column name. In CLR mode a null field is
            // reported as DBNull.Value.
            columns.Add(field.Column.Name, valuesAreDbValues ? (field.Column, field.GetDbValue()) : (field.Column, field.IsNull ? DBNull.Value : (object)field.Value));
        }
        
        
        public bool Equals(TableDefinitionBase other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            if (GetType() != other.GetType())
                return false;
            // Rows are equal only if the same columns were set and then every value matches.
            if (!_setColumns.SetEquals(other._setColumns))
                return false;

            var otherColumnValues = other.GetColumnValues(false);
            // Both rows are of the same type, so the keys match. A null value on the other side
            // counts as equal only when this side is null too.
            return GetColumnValues(false).All(columnValue =>
                      otherColumnValues[columnValue.Key].value?.Equals(columnValue.Value.value)
                      ?? columnValue.Value.value == null);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((TableDefinitionBase)obj);
        }

        public override int GetHashCode()
        {
            return _setColumns.GetHashCode();
        }





        /// <summary>
        /// Indicates whether the static registration of database tables has finished so they are added to the lists in this class
        /// </summary>
        public static bool Initialized { get; private set; }
        /// <summary>
        /// Instantiate all table definition classes in the code to register them with the database
        /// </summary>
        static TableDefinitionBase()
        {
            TypesToTables = new Dictionary<Type, Table>();
            TableNamesToType = new Dictionary<string, Type>();
            TableToPropertyToColumn = new Dictionary<Type, Dictionary<string, Column>>();
            BaseToRow = new Dictionary<Type,Type>();
            
            Type tableDefinitionBaseType = typeof(TableDefinitionBase);
            // Only this assembly is scanned, and only concrete subclasses; a table defined
            // elsewhere is never registered.
            foreach (Type t in tableDefinitionBaseType.Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(tableDefinitionBaseType)))
            {
                // VoidTableRow is built per result row and carries no table definition of its own.
                if (t == typeof(VoidTableRow))
                    continue;
                
                var tableAttrib = t.GetCustomAttribute<TableAttribute>();
                if (tableAttrib == null)
                    continue; // No annotated class found

                // Only the direct abstract base is linked to its row type. Two registered types
                // sharing one abstract base make Add throw, and because this runs in the static
                // constructor the whole type then fails to initialize.
                if (t.BaseType is Type baseSuper && baseSuper.IsClass && baseSuper.IsAbstract && baseSuper.IsSubclassOf(tableDefinitionBaseType))
                {
                    BaseToRow.Add(baseSuper, t);
                }

                var table = tableAttrib.Table; 
                TypesToTables.Add(t, table);
                // Table names must be unique across the assembly; a duplicate throws here.
                TableNamesToType.Add(table.Name, t);
                TableToPropertyToColumn.Add(t, new Dictionary<string,Column>());
                Dictionary<string, string> overloadedProperties = new Dictionary<string, string>();
                

                // Only public instance properties are considered; column attributes on non-public
                // properties are ignored.
                foreach (PropertyInfo prop in t.GetProperties(BindingFlags.Public|BindingFlags.Instance))
                {
                    var colAttrib = prop.GetCustomAttribute<ColumnAttribute>();
                    if (colAttrib == null)
                    {
                        var overloadColumnAttrib = prop.GetCustomAttribute<OverloadColumnAttribute>();
                        if (overloadColumnAttrib != null)
                        {
                            // Recorded only for properties without their own ColumnAttribute.
                            overloadedProperties.Add(prop.Name, overloadColumnAttrib.OverloadedProperty);
                        }
                        continue; // No annotated column found
                    }

                    // Set column to point to its table
                    var column = colAttrib.Column;
                    // Parent points at the very Table stored in TypesToTables, not at the
                    // attribute's template.
                    column.Parent = table;

                    // A primary key column must not be NULL
                    if (column.IsPrimary && column.CanBeNull)
                    {
                        // ColumnAttribute defaults canBeNull to true, so every primary key
                        // property must pass canBeNull: false explicitly, or initialization fails.
                        throw new NoNullAllowedException($"{t}.{prop.Name}: Column is marked both PK and NULL");
                    }
                    
                    if (prop.GetCustomAttribute<YesNoAttribute>() != null)
                    {
                        column.ValidValues = ValidValues.YesNo;
                    }
                    else
                    {
                        var validValues = prop.GetCustomAttributes<ValidValueAttribute>().ToList();
                        if (validValues.Count > 0)
                        {
                            column.ValidValues = new ValidValues(validValues.Select(a => a.ValidValue));
                        }
                    }
                    
                    if (!column.ValidValues.Equals(ValidValues.None))
                    {
                        // A NOT NULL column with a value range needs a default that lies in that
                        // range. The default is checked in its database form through IsValidInDb.
                        if (column.DefaultValue == null && !column.CanBeNull)
                        {
                            throw new InvalidConstraintException($"{t}.{prop.Name}: Column is marked NOT NULL, but has a ValidValue constraint. Default value required.");
                        }

                        if (column.DefaultValue != null && !column.ValidValues.IsValidInDb(column.DefaultValue))
                        {
                            throw new InvalidConstraintException($"{t}.{prop.Name}: Default value is not part of the Columns ValidValues");
                        }
                    }


                    // Table columns are keyed by column name, while the property map is keyed by
                    // property name. A duplicate in either throws and fails initialization.
                    table.Columns.Add(column.Name, column);
                    TableToPropertyToColumn[t].Add(prop.Name, column);
                }

                // Create overload column assignments
                foreach (var assignment in overloadedProperties)
                {
                    // Overloads are resolved after all properties are read, so declaration order
                    // does not matter. A target property without a ColumnAttribute is skipped
                    // without error.
                    if (TableToPropertyToColumn[t].TryGetValue(assignment.Value, out var col))
                        TableToPropertyToColumn[t].Add(assignment.Key, col);
                }
            }
            // Set only after every type has registered; any exception above leaves the static
            // constructor failed instead.
            Initialized = true;
        }
        /// <summary>
        /// Gets a table by the specified its name
        /// </summary>
        /// <param name="tableName">Name of the table to get</param>
        /// <returns>A registered database table definition or a failed result if the the table is not registered</returns>
        public static Result<Table> GetTable(string tableName)
        {
            if (tableName == null)
                return Result.Fail<Table>("tableName is null");
            // Table names are matched case-sensitively.
            return TableNamesToType.TryGetValue(tableName, out var type) ? TypesToTables[type].Wrap() : Result.Fail<Table>($"\"{tableName}\" is not a registered table");
        }
        /// <summary>
        /// Gets a table of the specified Table definition type
        /// </summary>
        /// <param name="type">Type deriving from TableDefinitionBase to get the Table for</param>
        /// <returns>A registered database table definition or a failed result if the the table is not registered</returns>
        public static Result<Table> GetTable(Type type)
        {
            if (!type.IsSubclassOf(typeof(TableDefinitionBase)))
                return Result.Fail<Table>($"The type {type} is not a subclass of {nameof(TableDefinitionBase)}");
            // An abstract table base is resolved to its single registered row type before the
            // lookup.
            if (BaseToRow.ContainsKey(type))
                type = BaseToRow[type];
            return TypesToTables.ContainsKey(type) ? TypesToTables[type].Wrap() : Result.Fail<Table>($"\"{type}\" is not a registered table");
        }
        /// <summary>
        /// Gets the table information of the TableDefinition derived type
        /// </summary>
        /// <typeparam name="T">TableDefinition derived type</typeparam>
        /// <returns>A registered database table definition</returns>
        public static Table GetTable<T>() where T: TableDefinitionBase, new()
        {
            // The indexer throws KeyNotFoundException when T is not registered.
            return TypesToTables[typeof(T)];
        }

        /// <summary>
        /// Gets an row instance of the the table specified
        /// </summary>
        /// <param name="tableName">Name of the table to get a row of</param>
        /// <returns>New instance of the table</returns>
        public static Result<TableDefinitionBase> GetTableRow(string tableName)
        {
            if (tableName == null)
                return Result.Fail<TableDefinitionBase>("tableName is NULL");
            // Activator needs a public parameterless constructor on the registered type.
            return TableNamesToType.TryGetValue(tableName, out var row) ? ((TableDefinitionBase)Activator.CreateInstance(row)).Wrap() : Result.Fail<TableDefinitionBase>($"\"{tableName}\" is not a registered table");
        }
        /// <summary>
        /// Gets an instance of the specified table definition type
        /// </summary>
        /// <param name="type">TableDefinitionBase derived type</param>
        /// <returns>New instance of the table</returns>
        public static Result<TableDefinitionBase> GetTableRow(Type type)
        {
            if (!type.IsSubclassOf(typeof(TableDefinitionBase)))
                return Result.Fail<TableDefinitionBase>($"The type {type} is not a subclass of {nameof(TableDefinitionBase)}");
            if (BaseToRow.ContainsKey(type))
                type = BaseToRow[type];
            return TypesToTables.ContainsKey(type) ? ((TableDefinitionBase)Activator.CreateInstance(type)).Wrap() : Result.Fail<TableDefinitionBase>($"The type {type} cannot be linked to any row implementation");
        }

        /// <summary>
        /// Gets all registered tables definitions that can be contained in classes derived from TableDefinition
        /// </summary>
        /// <returns>All registered tables definitions that can be contained in classes derived from TableDefinition</returns>
        public static List<Table> GetAllRegisteredTables()
        {
            // The list is new, but the Table objects in it are the registered instances, not
            // copies.
            return TypesToTables.Values.ToList();
        }
        /// <summary>
        /// Clones the table definition
        /// </summary>
        internal static T Clone<T>(T original) where T: TableDefinitionBase, new()
        {
            // The clone is built from CLR values, with DBNull for null columns. Updating marks
            // every column it receives as set, so the flags are cleared afterwards and replaced
            // with the original's, leaving the clone equal to the original under Equals.
            T clone = new T();
            var orig = original.GetColumnValues(false);
            clone.UpdateColumnValues(orig.ToDictionary(o => o.Key, o => o.Value.value), false);

            // Copy the columns that were updated
            clone._setColumns.Clear();
            foreach (var col in original._setColumns)
            {
                clone._setColumns.Add(col);
            }

            return clone;
        }



        /// <summary>
        /// Untyped row for results that belong to no registered table. Its entries carry no Column,
        /// so ValidateConstraints checks nothing on it.
        /// </summary>
        public class VoidTableRow : TableDefinitionBase
        {
            private readonly string[] _columnNames;
            private readonly object[] _values;

            /// <summary>
            /// Names are stored as given, including duplicates, but GetColumnValues throws when a
            /// name repeats.
            /// </summary>
            internal VoidTableRow(Row dataRow)
            {
                _columnNames = new string[dataRow.FieldCount];
                _values = new object[dataRow.FieldCount];
                for (int i = 0; i < dataRow.FieldCount; i++)
                {
                    _columnNames[i] = dataRow.GetColumnName(i);
                    _values[i] = dataRow.GetObject(i);
                }
            }

            internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
            {
                for (int i = 0; i < _columnNames.Length; i++)
                {
                    // Only names already present are updated; unknown keys are ignored and the
                    // arrays never grow.
                    if (values.ContainsKey(_columnNames[i]))
                    {
                        _values[i] = values[_columnNames[i]];
                        _setColumns.Add(_columnNames[i]);
                    }
                }
            }
            internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
            {
                Dictionary<string, (Column column, object value)> dict = new Dictionary<string, (Column column, object value)>();
                for (int i = 0; i < _columnNames.Length; i++)
                {
                    // Values are returned as stored, whichever form valuesAreDbValues asks for.
                    dict.Add(_columnNames[i], (null, _values[i]));
                }
                return dict;
            }

            public override string[] GetPrimaryKeyColumns()
            {
                return Array.Empty<string>();
            }

            public override string[] GetPrimaryKeys()
            {
                return Array.Empty<string>();
            }

            /// <summary>
            /// Keys are accepted and ignored, because this row has no primary key.
            /// </summary>
            public override Result SetPrimaryKeys(params string[] keys)
            {
                return Result.SuccessResult;
            }

            public override int GetPrimaryKeyCount()
            {
                return 0;
            }
        }
    }
}
