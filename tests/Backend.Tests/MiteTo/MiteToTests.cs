/*
 * Runs the tool's login, move and connection-string encryption logic against the StandIn databases
 * without its UI. The static constructor points Log at a temporary folder once, before any test,
 * because runs report their progress only through Log.Logger. StandInLogin builds the login that
 * the first and last tests use, and CreateArchive gives a database with three empty archive
 * tables. RunToEnd starts a MoveModel and collects its log messages until one of the two end
 * messages arrives. The xUnit collection keeps these tests from running alongside others that use
 * the same databases.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using MiteTo.Logic;
using MiteTo.UiLogic;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.MiteTo
{
    // Jobs 1 to 3: MiteTo's login, move and encrypted target connection string, through its non-WPF classes.
    [Collection(StandIn.Collection)]
    public class MiteToTests
    {
        static MiteToTests()
        {
            string logFolder = Path.Combine(Path.GetTempPath(), "MiteToTests");
            Directory.CreateDirectory(logFolder);
            Log.Initialize(logFolder);
        }

        private static LoginModel StandInLogin()
        {
            var login = new LoginModel();
            login.Source.TypeMssql = true;
            login.Source.Server = StandIn.Host;
            login.Source.User = StandIn.User;
            login.Source.Password = StandIn.Password;
            login.Source.Database = StandIn.SapDatabase;
            // The target gets its server and credentials here only from the source; only its
            // database is set afterwards.
            login.SourceToTarget();
            login.Target.Database = StandIn.QualaroDatabase;
            return login;
        }

        [Fact]
        public void LoginGivesConnectionStringsThatConnectAndCachesAllButThePasswords()
        {
            LoginModel login = StandInLogin();
            Assert.True(Db.TestConnection(login.Source.GetConnectionString(null)));
            // With the database emptied, the check needs only the server and login, not an
            // existing target database.
            Assert.True(Db.TestConnection(new ConnectionString(login.Target.GetConnectionString(null)) { Database = string.Empty }.ToString()));

            // login.xml as Login.StoreInCache writes it (passwords emptied) and LoadFromCache reads it
            login.Source.Password = login.Target.Password = string.Empty;
            var serializer = new XmlSerializer(typeof(LoginModel));
            var xml = new StringWriter();
            serializer.Serialize(xml, login);
            // Serializing and reading back in memory checks that every connection setting other
            // than the passwords survives the round trip.
            var loaded = (LoginModel)serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal(login.Source.GetConnectionString(null), loaded.Source.GetConnectionString(null));
            Assert.Equal(login.Target.GetConnectionString(null), loaded.Target.GetConnectionString(null));
            // The passwords were emptied above, so this checks that no other serialized property
            // carries the password.
            Assert.DoesNotContain(StandIn.Password, xml.ToString());
        }

        private static string CreateArchive(string database)
        {
            // The database is created through a connection to the test database because the new
            // one may not exist yet; existing tables are then dropped so each run starts with
            // empty tables.
            new Db(StandIn.ConnectionString(StandIn.TestDatabase)).RunNonQuery($"CREATE DATABASE IF NOT EXISTS [{database}]");
            var db = new Db(StandIn.ConnectionString(database));
            foreach (string table in new[] { "@QUALARO_PRESYSTEMS", "@QUALARO_FILES", "@QUALARO_THUMBNAILS" })
                db.RunNonQuery($"DROP TABLE IF EXISTS [{table}]");
            Assert.True(db.RunNonQuery("CREATE TABLE [@QUALARO_PRESYSTEMS] ([DocEntry] INT NOT NULL PRIMARY KEY, [U_ErpIdentifier] NVARCHAR(36), [U_PreSystemName] NVARCHAR(100), [U_DBDescription] NVARCHAR(254))"));
            Assert.True(db.RunNonQuery("CREATE TABLE [@QUALARO_FILES] ([DocEntry] INT NOT NULL PRIMARY KEY, [Remark] TEXT, [U_File] TEXT, [U_SHA1] NVARCHAR(40))"));
            Assert.True(db.RunNonQuery("CREATE TABLE [@QUALARO_THUMBNAILS] ([DocEntry] INT NOT NULL PRIMARY KEY, [Remark] TEXT, [U_Thumbnail] TEXT, [U_SHA1] NVARCHAR(40))"));
            return db.ConnectionString;
        }

        /// <summary>
        /// Starts a run as the Start button does and gives what it logged once it has ended.
        /// </summary>
        private static List<Message> RunToEnd(MoveModel move)
        {
            // Messages may arrive on another thread, so they are queued and taken with a timeout.
            var messages = new BlockingCollection<Message>();
            Action<Logger, NewMessageEventArgs> record = (logger, args) => messages.Add(args.Message);
            // Subscribing before ButtonPress ensures that no early message is missed.
            Log.Logger.NewMessage += record;
            try
            {
                move.ButtonPress();
                var logged = new List<Message>();
                // The 60-second timeout applies to each wait for the next message, not to the
                // whole run; a run that stays quiet that long ends in a TimeoutException.
                while (messages.TryTake(out Message message, TimeSpan.FromSeconds(60)))
                {
                    logged.Add(message);
                    string text = message.Content.GetDescription();
                    if (text == "Run finished" || text == "Run ended")
                        return logged;
                }
                throw new TimeoutException("The run did not end");
            }
            finally
            {
                // Log.Logger is static, so the handler must be removed, or it would keep
                // collecting the messages of later tests.
                Log.Logger.NewMessage -= record;
                move.Dispose();
            }
        }

        [Fact]
        public void ARunMovesPreSystemsFilesAndThumbnailsToAnEmptyTarget()
        {
            string source = CreateArchive("MITETO_SOURCE");
            string target = CreateArchive("MITETO_TARGET");
            var erpId = Guid.NewGuid();
            var sourceDb = new Db(source);
            // The ? marker takes the id passed through AddParams.
            Assert.True(sourceDb.RunNonQuery("INSERT INTO [@QUALARO_PRESYSTEMS] ([DocEntry], [U_ErpIdentifier], [U_PreSystemName], [U_DBDescription]) VALUES (3, ?, N'ERP', N'Demo')".AddParams(erpId.ToString())));
            // The accented name checks that non-ASCII text arrives unchanged in the target.
            Assert.True(sourceDb.RunNonQuery("INSERT INTO [@QUALARO_FILES] ([DocEntry], [Remark], [U_File], [U_SHA1]) VALUES (1, N'pdf', N'Fîle 1', N'a1'), (2, N'pdf', N'File 2', N'a2')"));
            Assert.True(sourceDb.RunNonQuery("INSERT INTO [@QUALARO_THUMBNAILS] ([DocEntry], [Remark], [U_Thumbnail], [U_SHA1]) VALUES (1, N'png', N'Thumb 1', N'b1'), (2, N'png', N'Thumb 2', N'b2')"));

            List<Message> logged = RunToEnd(new MoveModel(source, target));

            // RunToEnd returns as soon as an end message arrives, so the last message tells how
            // the run ended.
            Assert.Equal("Run finished", logged[^1].Content.GetDescription());
            var targetStatus = new ArchiveStatus(target);
            Assert.True(targetStatus.Refresh(CancellationToken.None));
            Assert.Equal((erpId, "ERP", "Demo"), Assert.Single(targetStatus.PreSystems));
            Assert.Equal(new[] { 1, 2 }, targetStatus.FileIds);
            Assert.Equal(new[] { 1, 2 }, targetStatus.ThumbnailIds);
            Assert.Equal("Fîle 1", new Db(target).RunScalarQuery<string>("SELECT [U_File] FROM [@QUALARO_FILES] WHERE [DocEntry]=1").Value);

            // the moved rows left the source
            var sourceStatus = new ArchiveStatus(source);
            Assert.True(sourceStatus.Refresh(CancellationToken.None));
            Assert.Empty(sourceStatus.PreSystems);
            Assert.Empty(sourceStatus.FileIds);
            Assert.Empty(sourceStatus.ThumbnailIds);
        }

        [Fact]
        public void AWrongTargetPasswordEndsTheRunWithAMessage()
        {
            // Only the password differs from a working connection string, so the failure comes
            // from the login.
            string target = new ConnectionString(StandIn.ConnectionString(StandIn.QualaroDatabase)) { Password = "wrong" }.ToString();

            List<Message> logged = RunToEnd(new MoveModel(StandIn.ConnectionString(StandIn.SapDatabase), target));

            Assert.Contains(logged, m => m.Level == LogLevel.Error && m.Content.GetDescription().StartsWith("Target: Cannot connect to server"));
            // A failed run ends with "Run ended" instead of "Run finished".
            Assert.Equal("Run ended", logged[^1].Content.GetDescription());
        }

        [Fact]
        public void TheEncryptedTargetStringDecryptsBackToTheConnectionString()
        {
            string target = StandInLogin().Target.GetConnectionString(null);

            // EncryptString returns a Result, which the next assertion uses through its conversion
            // to bool.
            Result<string> encrypted = Crypto.EncryptString(target, "ENCRYPTION_KEY_PLACEHOLDER");

            Assert.True(encrypted);
            Assert.DoesNotContain(StandIn.Password, encrypted.Value);
            // With null as the default, the exact string can only come from decryption.
            Assert.Equal(target, Crypto.DecryptStringWithDefault(encrypted.Value, "ENCRYPTION_KEY_PLACEHOLDER", null));
            // a string stored unencrypted is taken as it is
            Assert.Equal(target, Crypto.DecryptStringWithDefault(target, "ENCRYPTION_KEY_PLACEHOLDER", target));
        }
    }
}
