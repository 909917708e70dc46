/*
 * Writes incident messages as rows into a remote database over ODBC. Each accepted message is cast
 * to IncidentContent and passed to UploadIncident. UploadIncident first asks UploadAllowed to
 * apply a registry-based rate limit, then pings a fixed external host, then inserts the row. Any
 * exception is reported to the host's internal logger instead of escaping.
 */
using Microsoft.Win32;
using System;
using System.Data.Odbc;
using System.Net.NetworkInformation;

namespace QUALARO.Logging
{
    public class UploadIncidentLogWriter : LogWriter
    {
        /// <summary>
        /// The given filter is combined with an incident-only filter, which is what the
        /// IncidentContent cast in OnNewMessage relies on.
        /// </summary>
        public UploadIncidentLogWriter(LogMessageFilter filter = null) : base(Filter.And(Filter.OnlyIncident, filter), false)
        {
        }

        protected override void OnNewMessage(Logger logger, NewMessageEventArgs args)
        {
            try
            {
                this.UploadIncident(args.Message.Timestamp, (IncidentContent)args.Message.Content);
            }
            catch (Exception e)
            {
                logger.Host.InternalLogger.LogNewMessage(new Message(LogLevel.Error, new ExceptionContent(e), true, 1, "Incident", "Logging", "Upload"));
            }
        }

        protected virtual void UploadIncident(DateTime timestamp, IncidentContent content)
        {
            // UploadAllowed stores the current time before the ping and the insert run, so an
            // upload that then fails still starts a new wait period.
            if (!this.UploadAllowed())
            {
                return;
            }

            if (!Ping("google.de"))
            {
                throw new Exception("No internet connection");
            }

            // The connection string is kept only in encrypted form and is decrypted on each
            // upload. The connection is disposed when the block ends.
            using (var conn = new OdbcConnection(Encryption.DecryptString(UploadIncidentLogWriter.ConnectionString, "INCIDENT_CONNECTION_KEY_PLACEHOLDER")))
            {
                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    throw new Exception("Could not reach incident server", e);
                }

                // OdbcCommand binds ? placeholders by position, not by parameter name, so the
                // Parameters.Add calls below must stay in the same order as the column list.
                using (var command = new OdbcCommand(String.Join(Environment.NewLine,
                                                                        "INSERT INTO [ErrorLog]",
                                                                        "([Time], [Message], [Information], [StackTrace], [ReporterIdentifier], [ProductName], [ProductVersion])",
                                                                        "VALUES",
                                                                        "(?, ?, ?, ?, ?, ?, ?)"), conn))
                {
                    command.Parameters.Add("@Time", OdbcType.DateTime).Value = timestamp;
                    command.Parameters.Add("@Message", OdbcType.Text).Value = content.Message;
                    command.Parameters.Add("@Info", OdbcType.Text).Value = content.Information;
                    command.Parameters.Add("@StackTrace", OdbcType.Text).Value = content.StackTrace;
                    command.Parameters.Add("@Reporter", OdbcType.NVarChar, 200).Value = content.Reporter;
                    command.Parameters.Add("@Product", OdbcType.NVarChar, 50).Value = content.ProductName;
                    // A null ProductVersion throws here, and OnNewMessage catches and reports it.
                    command.Parameters.Add("@Version", OdbcType.NVarChar, 50).Value = content.ProductVersion.ToString();
                    command.ExecuteNonQuery();
                }
            }
        }

        protected virtual bool UploadAllowed()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Northwind Traders\QUALARO.Logging"))
            {
                if (key == null)
                {
                    return true;
                }

                // A missing or unparseable timestamp becomes DateTime.MinValue, which always
                // permits an upload.
                if (!DateTime.TryParse(key.GetValue("LastIncidentUploadUTC")?.ToString(), out DateTime lastUploadUtc))
                {
                    lastUploadUtc = DateTime.MinValue;
                }

                // A missing, unparseable or negative period means no wait for this call, and 30
                // minutes is written back for later calls.
                if (!TimeSpan.TryParse(key.GetValue("UploadWaitPeriod")?.ToString(), out TimeSpan uploadWaitPeriod) || uploadWaitPeriod < TimeSpan.Zero)
                {
                    uploadWaitPeriod = TimeSpan.Zero;
                    key.SetValue("UploadWaitPeriod", TimeSpan.FromMinutes(30));
                }

                DateTime utcNow = DateTime.UtcNow;
                // Example: the last upload was at 10:00 and the period is 00:30:00. At 10:20 the
                // sum, 10:30, is later than now, so the upload is refused. At 10:31 it is allowed
                // and 10:31 is stored.
                if (lastUploadUtc + uploadWaitPeriod > utcNow)
                {
                    return false;
                }
                key.SetValue("LastIncidentUploadUTC", utcNow);
                return true;
            }
        }

        protected static Boolean Ping(string host)
        {
            using (var ping = new Ping())
            {
                try
                {
                    // Send throwing, returning null or returning a non-success status all count as
                    // unreachable.
                    var result = ping.Send(host);

                    if (result == null)
                    {
                        return false;
                    }

                    return (result.Status == IPStatus.Success);
                }
                catch
                {
                    return false;
                }
            }
        }

        public override string ToString()
        {
            // This type name appears in the error message Logging writes when this writer throws.
            return this.GetType().Name;
        }

        protected const string ConnectionString = @"XrVgCqh4tCrB6G6Fl8ovojHsXiaXoZgQhcY2pqdzgILTqc3Kzk/+hz/QIm72U7X6sslfRU5svhA4Usp8Gr6SdPtqxUeQ8PSnJQD4O02JQUiqGOWCyUlfT5CjfxIswGJC+0TSwoyrBWUp1lDOq6ZPUczjdNIH1dz1yO1jAVIZ51xRkL8gYEV1zF5PkIsj+ptRJOqbfxUIrX97Bc63zD2Wh7sl4EL7Aqfk3qYfIULhhl5TX1K+x6ElQ/mipLDoaVW0WTPnBeGQnxBlPO1PC9lTUez+FTVoDFD334qkDYjzjlQPyVnTnEoy9Ic9YlvyrSTP";
    }
}
