/*
 * Checks settings and look-ups that write to shared configuration: a custom setting, the prefix
 * list and stamps, an object type's default category, pre-systems, and the data owners of
 * documents. Prefixes and stamps are written as whole lists. Their current lists are read before
 * anything changes and written back in finally, where the pre-system is also deleted and Clean
 * runs. Clean removes the fixed-key rows, code T93015, DocEntry 931500 and card C93015, before the
 * test and after it.
 */
using System;
using System.Linq;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Queries;
using QUALARO.Globals.SAP.Enumerations;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class SettingsTests
    {
        /// <summary>
        /// One static connection, shared by Clean and the seeding statements.
        /// </summary>
        private static readonly Db Sap = new Db(StandIn.ConnectionString(StandIn.SapDatabase));

        private static void Clean()
        {
            Sap.RunNonQuery("DELETE FROM [@QUALARO_CUSTOMSETTINGS] WHERE [Code] = 'T93015'");
            Sap.RunNonQuery("DELETE FROM [@QUALARO_OBJTYPES] WHERE [DocEntry] = 931500");
            Sap.RunNonQuery("DELETE FROM [@QUALARO_CATEGORY] WHERE [DocEntry] = 931500");
            Sap.RunNonQuery("DELETE FROM [OINV] WHERE [DocEntry] = 931500");
            Sap.RunNonQuery("DELETE FROM [OCRD] WHERE [CardCode] = 'C93015'");
        }

        // Job 15: a custom setting, a prefix and a stamp saved and read back (the prefixes and stamps there were are put back);
        // an object type's default category; a pre-system created, found by its ERP id and deleted; the data owners of an
        // invoice and its partner, asked after a missing invoice.
        [Fact]
        public void SavesAndReadsSettingsDefaultCategoryAndPreSystem()
        {
            var queries = StandIn.Queries();
            // Read before Clean and before any change, so finally can restore both lists even when
            // an assertion fails midway.
            var prefixes = queries.GetPrefixList().Value;
            var stamps = queries.GetStamps().Value;
            // A new Guid each run, so a pre-system left by an earlier run cannot match this one.
            var erpId = Guid.NewGuid();
            Clean();
            try
            {
                // The row is read back by its Key, "T93015Key", both on its own and from the full
                // settings map.
                Assert.True(queries.Insert(new CUSTOMSETTINGSRow { S_Code = "T93015", Key = "T93015Key", Value = "on" }, true).Success);
                Assert.Equal("on", queries.GetCustomSetting("T93015Key").Value);
                Assert.Equal("on", queries.GetCustomSettings().Value["T93015Key"]);

                // SetPrefixes takes the whole list, so the old prefixes are passed with T93P
                // appended.
                Assert.True(queries.SetPrefixes(prefixes.Append("T93P").ToList()).Success);
                Assert.Contains("T93P", queries.GetPrefixList().Value);
                var stamp = new USERSTAMPSRow { Name = "T93Stamp", FileName = "stamp.png", FileData = "iVBORw0KGgo=" };
                // The old stamps are passed with the new one appended. GetStamp then finds it by
                // Name and returns its FileData.
                Assert.True(queries.SetStamps(stamps.Append(stamp).ToList()).Success);
                Assert.Equal("iVBORw0KGgo=", queries.GetStamp("T93Stamp").Value);

                Assert.True(Sap.RunNonQuery("INSERT INTO [@QUALARO_OBJTYPES] ([DocEntry], [U_Name]) VALUES (931500, 'T93 type')"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [@QUALARO_CATEGORY] ([DocEntry], [U_CategoryName]) VALUES (931500, 'T93 category')"));
                // Arguments are object type 931500 and category 931500. The number is cast to
                // QualaroObjTypes for the read-back.
                Assert.True(queries.UpdateObjectTypeDefaultCategory(931500, 931500).Success);
                Assert.Equal("T93 category", queries.GetDefaultCategoryOfObjectType((QualaroObjTypes)931500).Value.Name);

                Assert.True(queries.CreatePreSystems("T93015", erpId, "T93 pre-system", true).Success);
                // The pre-system is found by its ERP Guid and then read by the returned id. Its
                // PreSystemName is expected to be "T93015", the first argument of
                // CreatePreSystems.
                Assert.Equal("T93015", queries.GetPreSystem(queries.GetPreSystemId(erpId).Value).Value.PreSystemName);
                Assert.True(queries.DeletePreSystems(erpId).Success);
                // After deletion, the id look-up is expected to give 0 rather than a failure.
                Assert.Equal(0, queries.GetPreSystemId(erpId).Value);

                Assert.True(Sap.RunNonQuery("INSERT INTO [OCRD] ([CardCode], [CardName], [CardType], [DocEntry], [OwnerCode]) VALUES ('C93015', 'Owner 93', 'C', 931500, 7)"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [OINV] ([DocEntry], [DocNum], [CardCode], [OwnerCode], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC]) VALUES (931500, 931500, 'C93015', 5, 0, 0, 'EUR', 1, 0, 0)"));
                var invoice = new SboId(QualaroObjTypes.oInvoices, 931500);
                // Invoice 931501 does not exist, and the single result is expected to be the
                // seeded invoice. It carries the document's OwnerCode 5 and its partner's
                // OwnerCode 7.
                var owners = queries.GetDataOwnersList(new[] { new SboId(QualaroObjTypes.oInvoices, 931501), invoice }).Value;
                Assert.Equal((invoice, (int?)5, (int?)7), Assert.Single(owners));
            }
            finally
            {
                // Restores the lists first, with results unchecked, so a failed restore still lets
                // the other cleanup run.
                queries.SetPrefixes(prefixes);
                queries.SetStamps(stamps);
                queries.DeletePreSystems(erpId);
                Clean();
            }
        }
    }
}
