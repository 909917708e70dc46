using System;
using System.Linq;
using System.Text;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link
{
    /// <summary>
    /// An object containing informationa about a database column
    /// </summary>
    public sealed class Column : IEquatable<Column>, IComparable<Column>
    {
        /// <summary>
        /// The name of the database column
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// A description of the column
        /// </summary>
        public string Description { get; }
        /// <summary>
        /// Whether the column is part of the tables primary keys
        /// </summary>
        public bool IsPrimary { get; }
        /// <summary>
        /// Whethers the column can be NULL or not
        /// </summary>
        public bool CanBeNull { get; }
        /// <summary>
        /// The datatype of the column
        /// </summary>
        public OdbcType Type { get; }
        /// <summary>
        /// The maximum possible number of characters of data
        /// </summary>
        public int Size { get; }
        /// <summary>
        /// Whether the column is solely for output and cannot be used as a value for updates, inserts, ...
        /// </summary>
        public bool ReadOnly { get; }
        /// <summary>
        /// Corresponding column in the B1 metadata. May be NULL.
        /// </summary>
        public string B1MetaData { get; }
        /// <summary>
        /// Ordering the columns in a table in a specific way
        /// </summary>
        public int Weight { get; }
        /// <summary>
        /// The default value of the column
        /// </summary>
        public string DefaultValue { get; internal set; }
        /// <summary>
        /// whether the column is unique across the table. This information is supplemental and may not be correct.
        /// </summary>
        public bool Unique { get; }
        /// <summary>
        /// Specifies the value range of the column
        /// </summary>
        public ValidValues ValidValues { get; internal set; }
        /// <summary>
        /// The table the column is part of
        /// </summary>
        public Table Parent { get; internal set; }

        /// <summary>
        /// Every property is assigned from the source, including Parent, so a copy still points at
        /// the source's table until Parent is reassigned.
        /// </summary>
        internal Column(Column copy)
        {
            Name = copy.Name; IsPrimary = copy.IsPrimary; CanBeNull = copy.CanBeNull; Type = copy.Type; Size = copy.Size;
            ReadOnly = copy.ReadOnly; DefaultValue = copy.DefaultValue; ValidValues = copy.ValidValues;
            Description = copy.Description; B1MetaData = copy.B1MetaData; Weight = copy.Weight; Unique = copy.Unique;
            Parent = copy.Parent;
        }
        internal Column(string name, bool isPrimary, bool canBeNull, OdbcType type, int size, bool readOnly,
            string defaultValue, string description, string b1MetaData, int weight, bool unique, Table parent)
        {
            Name = name; IsPrimary = isPrimary; CanBeNull = canBeNull; Type = type; Size = size;
            ReadOnly = readOnly; DefaultValue = defaultValue;
            // Every column starts without a value range; the static registration in
            // TableDefinitionBase replaces it through the internal setter when the property
            // carries YesNo or ValidValue attributes.
            ValidValues = QUALARO.DBMS.Link.ValidValues.None; Description = description;
            B1MetaData = b1MetaData; Weight = weight; Unique = unique; Parent = parent;
        }



        /// <summary>
        /// Convert to string
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Columns held by a ColumnAttribute have no Parent yet, so the table prefix is left
            // out for them.
            if (Parent != null)
                sb.Append(Parent.Name ?? "<NULL>").Append('.');
            sb.Append(Name ?? "<NULL>");
            if (IsPrimary)
                sb.Append(", PK");
            sb.Append(", ").Append(Type.ToString()).Append('(').Append(Size).Append(')');
            if (!CanBeNull)
                sb.Append(", NOT NULL");
            else
                sb.Append(", NULL");
            if (ReadOnly)
                sb.Append(", READONLY");
            if (Unique)
                sb.Append(", UNIQUE");
            return sb.ToString();
        }

        /// <summary>
        /// Determines whether two columns are equal
        /// </summary>
        public bool Equals(Column other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Parent is compared through Table.Equals, which compares every column of both tables
            // and so calls back into this method; when both columns share one Parent instance, the
            // reference check there ends the recursion at once.
            return
                Name == other.Name && IsPrimary == other.IsPrimary && CanBeNull == other.CanBeNull
                && Type == other.Type && Size == other.Size && ReadOnly == other.ReadOnly
                && DefaultValue == other.DefaultValue && Description == other.Description
                && B1MetaData == other.B1MetaData && Weight == other.Weight && Unique == other.Unique
                && Equals(ValidValues, other.ValidValues) && Equals(Parent, other.Parent);
        }
        /// <summary>
        /// Compares two columns
        /// </summary>
        public int CompareTo(Column other)
        {
            // A null column sorts before every non-null column.
            if (other == null)
                return 1;
            // Weight decides first and Name only breaks ties, so weights 0 and 10 put the weight 0
            // column first whatever its name. With equal weights, "A" sorts before "B" under
            // invariant-culture comparison.
            int weight = Weight.CompareTo(other.Weight);
            return weight != 0 ? weight : string.Compare(Name, other.Name, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Determines whether two columns are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            return obj is Column column && Equals(column);
        }
        /// <summary>
        /// Hash Code
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked so the repeated multiply by 397 wraps instead of throwing. DefaultValue,
            // ValidValues and Parent are left out; they can change after construction, and equal
            // columns still hash alike because the hashed fields are a subset of those Equals
            // compares.
            unchecked
            {
                int hashCode = (Name != null ? Name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsPrimary.GetHashCode();
                hashCode = (hashCode * 397) ^ CanBeNull.GetHashCode();
                hashCode = (hashCode * 397) ^ Type.GetHashCode();
                hashCode = (hashCode * 397) ^ Size;
                hashCode = (hashCode * 397) ^ ReadOnly.GetHashCode();
                hashCode = (hashCode * 397) ^ (Description != null ? Description.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (B1MetaData != null ? B1MetaData.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Weight;
                hashCode = (hashCode * 397) ^ Unique.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Column definition attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class ColumnAttribute : Attribute
    {
        /// <summary>
        /// This column is a template. The Column getter hands out a new copy each time, so
        /// registration can set Parent and ValidValues on its copy without touching this instance.
        /// </summary>
        private readonly Column _column;
        /// <summary>
        /// Get a copy of the column
        /// </summary>
        public Column Column => new Column(_column);

        /// <inheritdoc cref="Column"/>
        public ColumnAttribute(
            string name, bool isPrimary = false, bool canBeNull = true, OdbcType type = OdbcType.NVarChar, int size = 0, bool readOnly = false,
            string defaultValue = null, string description = null, string b1MetaData = null, int weight = 0, bool unique = false)
        {
            // Parent is null here; registration assigns the owning table to the copy it takes.
            _column = new Column(name, isPrimary, canBeNull, type, size, readOnly, defaultValue, description, b1MetaData, weight, unique, null);
        }
    }
    /// <summary>
    /// Marks a property that maps to the same Column as the named property. It only takes effect on
    /// a property without a ColumnAttribute, and only when the named property has one in the same
    /// type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class OverloadColumnAttribute : Attribute
    {
        public string OverloadedProperty { get; }
        public OverloadColumnAttribute(string overloadedProperty)
        {
            OverloadedProperty = overloadedProperty;
        }
    }

    /// <summary>
    /// AllowMultiple lets one property list several values; registration gathers all of them into a
    /// single ValidValues.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property,AllowMultiple = true)]
    internal sealed class ValidValueAttribute: Attribute
    {
        public ValidValue ValidValue { get; }

        public ValidValueAttribute(string dbValue, string description, object value)
        {
            ValidValue = new ValidValue(dbValue, description, value);
        }
    }

    /// <summary>
    /// Marker that gives the column ValidValues.YesNo; any ValidValue attributes on the same
    /// property are then ignored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class YesNoAttribute: Attribute
    {
        public YesNoAttribute()
        {
        }
    }

    public static class DatabaseVersion
    {
        public const string VersionString = "14.37.0";

        public static Version Version { get; }

        static DatabaseVersion()
        {
            // Parsed once when the class is first used; if VersionString does not parse, the type
            // initializer fails.
            Version = new Version(VersionString);
        }

        /// <summary>
        /// Compares whether the database is compatible with a database of another version
        /// </summary>
        /// <param name="databaseVersion">Version to compare to</param>
        /// <returns>True if the newest version of the other database is also the newest version of this one</returns>
        public static bool IsDatabaseCompatible(Version databaseVersion)
        {
            // Only the major number must match; the other database's minor must be at least ours,
            // and build and revision are ignored. Against 14.37.0: 14.37.5 and 14.40.0 pass,
            // 14.36.9 and 15.37.0 fail.
            if (databaseVersion.Major != Version.Major)
                return false;
            if (databaseVersion.Minor < Version.Minor)
                return false;
            return true;
        }
    }
}
