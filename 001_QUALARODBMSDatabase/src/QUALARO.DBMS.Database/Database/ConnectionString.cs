/*
 * Parses and builds ODBC connection strings for HANA or MSSQL, keeping the driver name and
 * database type in step. Setting Driver derives the type, and setting DatabaseType derives the
 * driver. The string constructor reads the keys each dialect uses. GetString writes the same keys
 * back through OdbcConnectionStringBuilder. IsValid checks the fields and then tries a build.
 */
using System;
using System.Data.Common;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using static QUALARO.Logging.HelperExtensions;


namespace QUALARO.DBMS.Database
{
  public class ConnectionString
  {
    private QualaroDbType _databaseType;
    private string _driver;

    public string Driver
    {
      get { return this._driver; }
      set
      {
        // An empty or whitespace-only driver is rejected before the type lookup, so _databaseType
        // is only ever derived from a real name.
        if (value.IsNullOrWhiteSpace())
          throw new NotSupportedException($"Driver cannot be empty: {value.QuoteOrNull()}");

        this._driver = value;
        this._databaseType = QUALARO.DBMS.Database.Driver.GetDbType(this._driver);
      }
    }

    public string Server { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public string Database { get; set; }
    public string Tenant { get; set; }
    public bool IsTrusted { get; set; }

    public QualaroDbType DatabaseType
    {
      get { return _databaseType; }
      set
      {
        // Only these two types are accepted; a valid value also replaces _driver with the driver
        // that Driver.GetOdbcDriver returns for it.
        if (value != QualaroDbType.Hana && value != QualaroDbType.Mssql)
          throw new NotSupportedException($"{value} is not supported, only HANA and MSSQL");

        this._databaseType = value;
        this._driver = QUALARO.DBMS.Database.Driver.GetOdbcDriver(this._databaseType);
      }
    }

    public bool DatabaseTypeIsHana
    {
      get { return DatabaseType == QualaroDbType.Hana; }
      // Assigning false selects Mssql, so this setter can only choose between the two supported
      // types.
      set { DatabaseType = value ? QualaroDbType.Hana : QualaroDbType.Mssql; }
    }

    public ConnectionString(bool targetIsHana)
      : this() => DatabaseType = targetIsHana ? QualaroDbType.Hana : QualaroDbType.Mssql;

    public ConnectionString(string connectionString)
      : this()
    {
      OdbcConnectionStringBuilder con = new OdbcConnectionStringBuilder(connectionString);

      // Braces are stripped because GetString adds them back; assigning Driver also sets
      // DatabaseType, which decides which keys are read below.
      Driver = con.Driver.Trim('{', '}');

      string database = "";

      if (DatabaseType == QualaroDbType.Hana)
      {
        if (con.ContainsKey("ServerNode")) Server = con["ServerNode"].ToString();
        if (con.ContainsKey("CS")) database = con["CS"].ToString();
        if (con.ContainsKey("DATABASENAME")) Tenant = con["DATABASENAME"].ToString();
      }
      else
      {
        if (con.ContainsKey("Trusted_Connection"))
        {
          string val = con["Trusted_Connection"].ToString();

          // Trusted for "yes" in any case or anything bool.TryParse reads as true, such as "True";
          // "no" or "1" leave it false.
          IsTrusted = val.Equals("yes", StringComparison.InvariantCultureIgnoreCase)
                      || (bool.TryParse(val, out var trusted) && trusted);
        }

        if (con.ContainsKey("Server")) Server = con["Server"].ToString();
        if (con.ContainsKey("Database")) database = con["Database"].ToString();
      }

      // Requiring more than two characters keeps a bare "" as is; for example "\"SALES\"" becomes
      // SALES.
      if (database.Length > 2 && database[0] == '"' && database[database.Length - 1] == '"')
        // Trim double quotation around the database string
        database = database.Substring(1, database.Length - 2);

      Database = database;

      if (con.ContainsKey("UID")) User = con["UID"].ToString();
      if (con.ContainsKey("PWD")) Password = con["PWD"].ToString();
    }

    private ConnectionString()
    {
      // DatabaseType is assigned later and overwrites this driver with GetOdbcDriver(Mssql).
      Driver = QUALARO.DBMS.Database.Driver.MssqlDriver;
      Server = "";
      User = "";
      Password = "";
      Database = "";
      DatabaseType = QualaroDbType.Mssql;
      Tenant = null;
      IsTrusted = false;
    }

    public bool IsValid()
    {
      if (string.IsNullOrWhiteSpace(Server))
        return false;

      if (string.IsNullOrWhiteSpace(Database))
        return false;

      // Credentials are skipped only for trusted MSSQL; otherwise User and Password must both be
      // null or both set, and an empty string counts as set.
      if (!IsTrusted || DatabaseTypeIsHana)
        if (User is null ^ Password is null)
          return false;

      if (DatabaseType != QualaroDbType.Hana && DatabaseType != QualaroDbType.Mssql)
        return false;

      try
      {
        GetString(); // Will throw if there is any issues
        return true;
      }
      catch (ArgumentException) { }

      return false;
    }

    public string GetValidConnectionString()
    {
      if (!IsValid())
        return string.Empty;

      return GetString();
    }

    /// <summary>
    /// Unlike GetValidConnectionString, this skips the IsValid checks and only turns a build
    /// failure into an empty string.
    /// </summary>
    public override string ToString()
    {
      try
      {
        return GetString();
      }
      catch (ArgumentException) { }

      return string.Empty;
    }

    private string GetString()
    {
      var builder = new OdbcConnectionStringBuilder { Driver = $"{{{Driver}}}" };

      bool targetHana = DatabaseType == QualaroDbType.Hana;

      builder[targetHana ? "ServerNode" : "Server"] = Server;

      // Trust applies only to MSSQL, so HANA always writes UID and PWD.
      if (IsTrusted && !targetHana)
        builder["Trusted_Connection"] = "True";
      else
      {
        builder["UID"] = User;
        builder["PWD"] = Password;
      }

      // Tenant is written only for HANA; Database goes under CS or Database, mirroring the keys
      // the parsing constructor reads.
      if (targetHana && !Tenant.IsNullOrWhiteSpace())
        builder["DATABASENAME"] = Tenant;

      builder[targetHana ? "CS" : "Database"] = Database;

      return builder.ToString();
    }
  }
}
