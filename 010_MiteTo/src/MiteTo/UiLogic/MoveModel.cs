/*
 * Moves archive data from one database to another on a background task that one button starts and
 * stops. A run refreshes the state of both databases. Then, for the pre-systems, files and
 * thumbnails tables, it copies each row the target lacks into the target and deletes it from the
 * source, one row at a time. Target tables that are missing and rows that fail are counted, and
 * that count decides the result. A lock guards the run task and its token source, which the
 * caller's threads and Dispose share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MiteTo.Logic;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace MiteTo.UiLogic
{
    /// <summary>
    /// Moves the rows of the tables the back end reads from the QUALARO database (pre-systems, files, thumbnails)
    /// from the source database to the target database: each row that the target lacks is inserted there and deleted from the source.
    /// </summary>
    public class MoveModel : IDisposable
    {
        #region field

        private readonly string _sourceConString;
        private readonly string _targetConString;
        /// <summary>
        /// Guards _run and _cancellation, which ButtonPress, EndRun and Dispose read and replace.
        /// </summary>
        private readonly object _runLock = new object();
        private CancellationTokenSource _cancellation;
        private Task _run;

        #endregion

        #region cons

        public MoveModel(string sourceConString, string targetConString)
        {
            this._sourceConString = sourceConString;
            this._targetConString = targetConString;
        }

        #endregion

        #region meth

        /// <summary>
        /// Starts a run; during a run, ends it
        /// </summary>
        public void ButtonPress()
        {
            lock (this._runLock)
            {
                if (this._run != null && !this._run.IsCompleted)
                {
                    this.EndRun(false);
                    return;
                }

                // The previous source is disposed only once its run has completed, because the
                // running case returned above.
                this._cancellation?.Dispose();
                this._cancellation = new CancellationTokenSource();
                // The token is taken before Task.Run, so the run holds its own token and not the
                // field a later press replaces.
                CancellationToken cancellationToken = this._cancellation.Token;
                this._run = Task.Run(() => this.Run(cancellationToken));
            }
        }

        /// <summary>
        /// Ends the run, if there is one
        /// </summary>
        /// <param name="wait">Whether to return only once the run has stopped</param>
        public void EndRun(bool wait)
        {
            Task run;
            lock (this._runLock)
            {
                run = this._run;
                if (run == null || run.IsCompleted)
                {
                    return;
                }
                this._cancellation.Cancel();
            }

            // The wait happens outside the lock, so ButtonPress and EndRun on other threads are
            // not blocked while the run finishes its current row.
            if (wait)
            {
                run.Wait();
            }
        }

        public void Dispose()
        {
            // The run is ended and waited for before its token source is disposed.
            this.EndRun(true);
            this._cancellation?.Dispose();
        }

        private void Run(CancellationToken cancellationToken)
        {
            Log.Logger.Info("Run started");

            Result result;
            // Any exception, e.g. from Guid.Parse on a malformed identifier, becomes a failed
            // result, so the task never faults and the failure is logged below.
            try
            {
                result = this.Move(cancellationToken);
            }
            catch (Exception e)
            {
                result = e.AsResult("Run failed");
            }

            Log.LogFailedResult(result, LogLevel.Error);
            Log.Logger.Info(result ? "Run finished" : "Run ended");
        }

        private Result Move(CancellationToken cancellationToken)
        {
            var source = new ArchiveStatus(this._sourceConString);
            Result result = source.Refresh(cancellationToken);
            // Both databases are checked before any row is touched, and a failure in either ends
            // the run with nothing moved.
            if (!result)
            {
                return Result.Fail($"Source: {result.GetFormattedMessage()}");
            }

            var target = new ArchiveStatus(this._targetConString);
            result = target.Refresh(cancellationToken);
            if (!result)
            {
                return Result.Fail($"Target: {result.GetFormattedMessage()}");
            }

            var sourceDb = new Database(this._sourceConString);
            var targetDb = new Database(this._targetConString);
            int failed = 0;

            if (CanMove("@QUALARO_PRESYSTEMS", source.PreSystems, target.PreSystems, ref failed))
            {
                BufferedResultIterator preSystems = sourceDb.RunQuery("SELECT [DocEntry], [U_ErpIdentifier] FROM [@QUALARO_PRESYSTEMS]");
                if (!preSystems)
                {
                    return preSystems;
                }

                // Pre-systems are matched by U_ErpIdentifier, not by DocEntry: a source row whose
                // identifier the target already has is neither copied nor deleted.
                List<Guid> targetErpIds = target.PreSystems.Select(p => p.Item1).ToList();
                failed += MoveRows(sourceDb, targetDb, "@QUALARO_PRESYSTEMS",
                                   preSystems.Where(r => !targetErpIds.Contains(Guid.Parse(r.Get<string>("U_ErpIdentifier"))))
                                             .Select(r => r.Get<int>("DocEntry")),
                                   cancellationToken);
            }

            if (CanMove("@QUALARO_FILES", source.FileIds, target.FileIds, ref failed))
            {
                // Except yields the source DocEntries missing from the target: with source {1, 2,
                // 3} and target {2}, rows 1 and 3 move and 2 stays in the source.
                failed += MoveRows(sourceDb, targetDb, "@QUALARO_FILES", source.FileIds.Except(target.FileIds), cancellationToken);
            }

            if (CanMove("@QUALARO_THUMBNAILS", source.ThumbnailIds, target.ThumbnailIds, ref failed))
            {
                failed += MoveRows(sourceDb, targetDb, "@QUALARO_THUMBNAILS", source.ThumbnailIds.Except(target.ThumbnailIds), cancellationToken);
            }

            // A cancelled run fails even when no row failed, because rows after the stop were left
            // in place.
            if (cancellationToken.IsCancellationRequested)
            {
                return Result.Fail("Cancellation was requested");
            }

            // The count mixes tables and rows: a thumbnails table missing in the target plus two
            // failed file rows gives 3.
            return failed == 0 ? Result.SuccessResult : Result.Fail($"{failed} tables or rows were not moved");
        }

        private static bool CanMove<T>(string table, List<T> sourceEntries, List<T> targetEntries, ref int failed)
        {
            // A table absent from the source is no failure, but one absent only from the target
            // counts as one, since its rows have nowhere to go.
            if (sourceEntries == null)
            {
                Log.Logger.Info($"{table}: not in the source, nothing to move");
                return false;
            }

            if (targetEntries == null)
            {
                Log.Logger.Error($"{table}: not in the target, its rows are not moved");
                failed++;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves the rows with the given DocEntries, logs each failure and gives their count
        /// </summary>
        private static int MoveRows(Database sourceDb, Database targetDb, string table, IEnumerable<int> docEntries, CancellationToken cancellationToken)
        {
            int moved = 0;
            int failed = 0;

            foreach (int docEntry in docEntries)
            {
                // Cancellation is checked only between rows, so a row already started is finished.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                Result result = MoveRow(sourceDb, targetDb, table, docEntry);
                if (result)
                {
                    moved++;
                    Log.Logger.Debug($"{table}: moved row {docEntry}");
                }
                else
                {
                    failed++;
                    Log.Logger.Warning($"{table}: row {docEntry} was not moved");
                    Log.LogFailedResult(result);
                }
            }

            Log.Logger.Info($"{table}: {moved} rows moved, {failed} failed");
            return failed;
        }

        private static Result MoveRow(Database sourceDb, Database targetDb, string table, int docEntry)
        {
            QueryResult<Row> rowResult = sourceDb.RunFirstRowQuery($"SELECT * FROM [{table}] WHERE [DocEntry]=?".AddParams(docEntry));
            if (!rowResult)
            {
                return rowResult;
            }

            Row row = rowResult.Value;
            var columns = new string[row.FieldCount];
            var values = new object[row.FieldCount];
            for (int i = 0; i < row.FieldCount; i++)
            {
                columns[i] = row.GetColumnName(i);
                // Strings longer than Query.NVarCharMax go through ToOdbc(true) before binding,
                // and other values are bound as read.
                values[i] = row.GetObject(i) is string text && text.Length > Query.NVarCharMax ? text.ToOdbc(true) : row.GetObject(i);
            }

            // Every column is copied, DocEntry included, so the row keeps its key in the target,
            // which later runs compare against.
            Query insert = $"INSERT INTO [{table}] ({Query.ListEscapeColumns(columns)}) VALUES ({Query.PlaceholderList(columns.Length)})";
            CommandResult insertResult = targetDb.RunNonQuery(insert.AddParams(values));
            if (!insertResult)
            {
                return insertResult;
            }

            // The delete runs only after a successful insert. A failed insert leaves the source
            // row alone, while a failed delete leaves the row in both databases, and later runs
            // then skip it because the target already has it.
            return sourceDb.RunNonQuery($"DELETE FROM [{table}] WHERE [DocEntry]=?".AddParams(docEntry));
        }

        #endregion
    }
}
