/*
 * Exercises the ADC queries against StandIn's databases, using rows marked T92 or numbered 92xxxx.
 * The large test runs its steps in order because later ones key on codes that earlier ones
 * produce: the package's code links the profile and the setting, and the loaded profile's code
 * links the setting. Two INV3 rows are seeded for the freight lookup, and the finally block
 * removes every row the test may have added, so a rerun starts clean.
 */
using System.Collections.Generic;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Queries;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class AdcTests
    {
        // Job 12: a validation status is added once and listed; a package is saved, loaded, changed and updated; a profile is
        // saved and loaded back with its user group and without the package's file data; a profile setting with two G/L
        // accounts and a freight; an ADC log and a recognition status for an archive, whose later status keeps its profile; the
        // freights of two base documents.
        [Fact]
        public void SavesAndLoadsPackagesProfilesSettingsStatusesAndLogs()
        {
            var queries = StandIn.Queries();
            var sap = new Db(StandIn.ConnectionString(StandIn.SapDatabase));
            var status = new ADCVALSTATUSRow { DisplayCode = "T92VAL", Remark = "T92 remark", Priority = 9, Query = "SELECT 1", StatusType = 1 };
            var package = new PackageData { Name = "T92 package", FileData = "T92 file", FileName = "t92.xml", Version = "1" };
            var setting = new ProfileSettingData
            {
                CardCode = "C92001", Process = "D", BaseDocumentRequired = "N", BaseCorrect = "N", ReferenceField = "G", DecimalSeparator = "A",
                AmountInGrossNet = "N", SinglePriceCalculation = "N", BaseSearchType = "0",
                AdrGlAccounts = new List<AdcGlAccountData> { new AdcGlAccountData { AccountCode = "T92A1" }, new AdcGlAccountData { AccountCode = "T92A2" } },
                AdrFreights = new List<AdcFreightData> { new AdcFreightData { SapFreight = "1", SapFreightItem = "T92F" } }
            };
            // Deleting first clears rows that a failed earlier run left behind, which would
            // otherwise clash with the inserts.
            sap.RunNonQuery("DELETE FROM [INV3] WHERE [DocEntry] IN (920001, 920002)");
            Assert.True(sap.RunNonQuery("INSERT INTO [INV3] ([DocEntry], [LineNum], [ExpnsCode], [LineTotal]) VALUES (920001, 0, 1, 10), (920002, 0, 2, 20)"));
            try
            {
                Assert.True(queries.AddCustomValidationStatus(status).Success);
                // Exactly one match shows that the status was added once.
                Assert.Single(queries.GetAllCustomValidationStatus().Value, s => s.DisplayCode.Value == "T92VAL");
                Assert.Equal("T92 remark", queries.GetCustomValidationErrorCodes().Value["T92VAL"]);

                Assert.True(queries.AddAdcPackageToUdt(package).Success);
                // package.Code is read only after the add, which gives the code that every later
                // step uses.
                PackageData loadedPackage = queries.LoadPackageData(package.Code).Value;
                loadedPackage.Version = "2";
                Assert.True(queries.UpdatePackage(loadedPackage).Success);

                // The profile is given the package object whose Version is still "1".
                var profile = new ProfileData { Name = "T92 profile", BaseDocumentTableName = "OPOR", IsPurchase = "Y", TargetObjectType = 22, UserCodeOwner = "manager", UserGroupOwner = 92, PackageData = package };
                Assert.True(queries.SaveAdcProfiles(new[] { profile }).Success);
                ProfileData loadedProfile = Assert.Single(queries.LoadAdcProfiles(false, null, package.Code, true).Value);
                // The loaded package shows Version "2" from the update, not the "1" of the object
                // saved with the profile, and with these load arguments its file data comes back
                // empty.
                Assert.Equal((92, "2", ""), (loadedProfile.UserGroupOwner, loadedProfile.PackageData.Version, loadedProfile.PackageData.FileData));

                setting.AdrPackageCode = package.Code;
                setting.AdrProfileCode = loadedProfile.Code;
                Assert.True(queries.AddUpdateProfileSetting(setting, true, true).Success);
                // The out value is not needed here.
                ProfileSettingData loadedSetting = queries.GetProfileSettings("C92001", package.Code, loadedProfile.Code, false, out _).Value;
                // The account codes are sorted because the order in which they load is not relied
                // on.
                Assert.Equal(new[] { "T92A1", "T92A2" }, loadedSetting.AdrGlAccounts.Select(a => a.AccountCode).OrderBy(c => c));
                Assert.Equal("T92F", Assert.Single(loadedSetting.AdrFreights).SapFreightItem);

                Assert.True(queries.AddUpdateAdcLogForArchiveId(920001, 0, "T92 error", "", "T92 log").Success);
                Assert.Equal("T92 log", queries.GetAdcLogsByArchive(920001, 0).Value.Log.Value);
                Assert.True(queries.AddUpdateDocRecStatus(920001, 0, 1, "T92", "", "", "", "5", "").Success);
                // This call passes only a status, so the check below shows that the earlier
                // ApRecSetCode "5" is kept while the status becomes 2.
                Assert.True(queries.AddUpdateDocRecStatus(920001, 0, 2, "T92").Success);
                var recognition = queries.GetDocumentRecognitionProcessRow(920001).Value;
                Assert.Equal(((short)2, (short)5), (recognition.Status.Value, recognition.ApRecSetCode.Value));

                // Each INV3 row of the two invoices gives one freight; the DocEntries are sorted
                // before comparing.
                Assert.Equal(new[] { 920001, 920002 }, queries.GetFreightsOfBaseDocument("OINV", new List<int> { 920001, 920002 }).Value.Select(f => f.DocEntry.Value).OrderBy(d => d));
            }
            finally
            {
                // Cleanup runs even after a failed assertion; each call removes what one step may
                // have added.
                queries.Remove(setting);
                foreach (var row in queries.GetAllCustomValidationStatus().Value.Where(s => s.DisplayCode.Value == "T92VAL"))
                    queries.RemoveCustomValidationStatus(row.S_Code.Value);
                queries.AdvancedAdcPackageDeletion(package.Code);
                queries.RemoveAdcLogsForArchiveId(920001);
                queries.RemoveDocumentRecognitionForArchiveId(920001);
                sap.RunNonQuery("DELETE FROM [INV3] WHERE [DocEntry] IN (920001, 920002)");
            }
        }

        // Job 12: updating a package whose code is unknown fails.
        [Fact]
        public void UpdatingAnUnknownPackageFails()
        {
            Assert.False(StandIn.Queries().UpdatePackage(new PackageData { Code = "T92-none" }).Success);
        }
    }
}
