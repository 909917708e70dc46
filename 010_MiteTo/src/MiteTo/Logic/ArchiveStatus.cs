/*
 * Checks whether an archive database can be reached and, if so, collects its pre-system entries
 * and the ids of its stored files and thumbnails. Refresh first clears all state, then tests the
 * server connection, then the database connection, then reads the list of table names. It queries
 * each known table only when its name shows up in that list. Every property except
 * ConnectionString is rewritten by Refresh, and cancellation is checked between steps and inside
 * every row loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace MiteTo.Logic
{
  class ArchiveStatus
  {
    public string ConnectionString { get; }

    public bool DbExists { get; private set; }

    /// <summary>
    /// Stays null when the table is not among the listed tables, so null means "no such table"
    /// while an empty list means "table present but empty"; the same holds for FileIds and
    /// ThumbnailIds.
    /// </summary>
    public List<(Guid, string, string)>? PreSystems { get; private set; }

    public List<int>? FileIds { get; private set; }

    public List<int>? ThumbnailIds { get; private set; }

    public ArchiveStatus(string connectionString)
    {
      ConnectionString = connectionString;
      Reset();
    }

    void Reset()
    {
      DbExists    = false;
      PreSystems  = null;
      FileIds     = null;
      ThumbnailIds = null;
    }

    public Result Refresh(CancellationToken cancellationToken)
    {
      // Clearing first means a failed or cancelled refresh keeps only what was filled before the
      // point where it stopped, and leaves the rest null or false.
      Reset();

      var csResult = Result.Wrap($"Invalid connection string: {ConnectionString.QuoteOrNull()}", () => new ConnectionString(ConnectionString));

      if (!csResult)
        return csResult;

      // database handling

      csResult.Value.Database = string.Empty;
      // With the database name blanked, the first connection test reaches only the server, so a
      // bad server and a missing database produce different messages.
      string csWithoutDb = csResult.Value.ToString();

      if (cancellationToken.IsCancellationRequested)
        return Result.Fail("Cancellation was requested");

      // check connection to server
      var testResult = Database.TestConnection(csWithoutDb);

      if (!testResult)
        return Result.Fail($"Cannot connect to server: {testResult.GetFormattedMessage()}");

      if (cancellationToken.IsCancellationRequested)
        return Result.Fail("Cancellation was requested");

      testResult = Database.TestConnection(ConnectionString);

      if (!testResult)
        return Result.Fail($"Cannot connect to database: {testResult.GetFormattedMessage()}");

      // Set only after both tests pass; an exception thrown later does not undo it.
      DbExists    = true;

      if (cancellationToken.IsCancellationRequested)
        return Result.Fail("Cancellation was requested");

      var db = new Database(ConnectionString);

      // Hana lists tables through SYS.TABLE_COLUMNS filtered by the database name as schema; other
      // engines use INFORMATION_SCHEMA.COLUMNS, whose rows are already limited to the connected
      // database. DISTINCT collapses the one-row-per-column results to one row per table.
      Query schemaTablesQuery = db.DatabaseType == QualaroDbType.Hana
                                  ? Extensions.AddParams("SELECT DISTINCT \"TABLE_NAME\" FROM \"SYS\".\"TABLE_COLUMNS\" WHERE \"SCHEMA_NAME\"=?", db.DbName!)
                                  : "SELECT DISTINCT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[COLUMNS]";

      var tableResult = db.RunQuery(schemaTablesQuery);

      if (!tableResult)
        return tableResult;

      foreach (var tableRow in tableResult)
      {
        if (cancellationToken.IsCancellationRequested)
          return Result.Fail("Cancellation was requested");

        var tableName = tableRow.Get<string?>(0, null);

        switch (tableName)
        {
          case "@QUALARO_PRESYSTEMS":
          {
            var preSystemResult =
              db.RunQuery(
                "SELECT [U_ErpIdentifier], [U_PreSystemName], [U_DBDescription] FROM [@QUALARO_PRESYSTEMS]");

            if (!preSystemResult)
              return preSystemResult;

            // Pre-sizes the list to the row count; each row's ErpIdentifier must parse as a Guid.
            PreSystems = new(preSystemResult.RowCount);

            foreach (var preSystemRow in preSystemResult)
            {
              if (cancellationToken.IsCancellationRequested)
                return Result.Fail("Cancellation was requested");

              PreSystems.Add((Guid.Parse(preSystemRow.Get<string?>("U_ErpIdentifier", null)!), preSystemRow.Get<string?>("U_PreSystemName", null)!, preSystemRow.Get<string?>("U_DBDescription", null)!));
            }

            break;
          }

          case "@QUALARO_FILES":
          {
            // The lazy result streams rows and is disposed when the case block ends; ids come back
            // in ascending DocEntry order.
            using var filesResult = db.RunQueryLazy("SELECT [DocEntry] FROM [@QUALARO_FILES] ORDER BY [DocEntry] ASC");

            if (!filesResult)
              return filesResult;

            FileIds = new();

            foreach (var fileRow in filesResult)
            {
              if (cancellationToken.IsCancellationRequested)
                return Result.Fail("Cancellation was requested");

              FileIds.Add(fileRow.Get(0, 0));
            }
            break;
          }

          case "@QUALARO_THUMBNAILS":
          {
            using var thumbResult = db.RunQueryLazy("SELECT [DocEntry] FROM [@QUALARO_THUMBNAILS] ORDER BY [DocEntry] ASC");

            if (!thumbResult)
              return thumbResult;

            ThumbnailIds = new();

            foreach (var thumbRow in thumbResult)
            {
              if (cancellationToken.IsCancellationRequested)
                return Result.Fail("Cancellation was requested");

              ThumbnailIds.Add(thumbRow.Get(0, 0));
            }
            break;
          }
        }
      }

      return Result.SuccessResult;
    }
  }
}
