/*
 * SapLookUp.GetLookUp returns a table for one SAP version. It maps object types to header and row
 * table names and key field names, maps a table name back to an object type, and flags sales and
 * purchase types. Table categories follow the version: ORRR and PRR1 appear under 9.3 but ORRR is
 * absent from 9.2 PL8. A version constant with no table, SAP_9_2, throws NotSupportedException.
 */
using System;
using System.Linq;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using Xunit;

namespace Backend.Tests.Globals
{
    // Job 19: SAP look-ups: table names, field names and categories per object type.
    public class SapLookUpTests
    {
        [Fact]
        public void SapLookUpGivesTablesAndFieldsPerObjectType()
        {
            var lookUp = SapLookUp.GetLookUp(SapLookUp.SAP_10_0);

            Assert.Equal("OINV", lookUp.GetTableName(QualaroObjTypes.oInvoices));
            Assert.Equal("RDR1", lookUp.GetTableRowName(QualaroObjTypes.oOrders));
            // For business partners the document-number field is CardCode, not a numeric field.
            Assert.Equal("CardCode", lookUp.GetDocNumFieldName(QualaroObjTypes.oBusinessPartners));
            Assert.Equal("DocEntry", lookUp.GetDocEntryFieldName(QualaroObjTypes.oPurchaseInvoices));
            Assert.Equal("OPRJ", lookUp.GetTableName(QualaroObjTypes.oProjectCodes));
            // Project codes have no row table, and the look-up gives null rather than an empty
            // name.
            Assert.Null(lookUp.GetTableRowName(QualaroObjTypes.oProjectCodes));
            Assert.Equal(QualaroObjTypes.oDrafts, lookUp.GetObjTypeByTableName("ODRF"));
            // Items have no base object types, so the result is empty rather than null.
            Assert.Empty(lookUp.GetBaseObjectTypesOfObjectType(QualaroObjTypes.oItems, false, false));
            Assert.True(lookUp.IsPurchaseObjectType((int)QualaroObjTypes.oPurchaseOrders, true));
            Assert.True(lookUp.IsSalesObjectType((int)QualaroObjTypes.oInvoices, true));
            Assert.Equal("OcrCode", lookUp.GetDistributionRuleFieldName(QualaroObjTypes.oInvoices));
        }

        [Fact]
        public void GetTablesInCategoryFollowsTheSapVersion()
        {
            var v92 = SapLookUp.GetLookUp(SapLookUp.SAP_9_2_PL8);
            var v93 = SapLookUp.GetLookUp(SapLookUp.SAP_9_3);

            Assert.DoesNotContain("ORRR", v92.GetTablesInCategory(SapTableCategory.MarketingDocuments_Title));
            Assert.Contains("ORRR", v93.GetTablesInCategory(SapTableCategory.MarketingDocuments_Title));
            Assert.Equal(new[] { "OCLG" }, v92.GetTablesInCategory(SapTableCategory.MasterData_Activities));
            // The Unknown category maps to no tables.
            Assert.Empty(v92.GetTablesInCategory(SapTableCategory.Unknown));
            Assert.Equal(SapTableCategory.MarketingDocuments_Rows, v93.GetCategoryOfTable("PRR1"));
            // A table name beginning with '@' is placed in UserTables.
            Assert.Equal(SapTableCategory.UserTables, v92.GetCategoryOfTable("@QUALARO_FILES"));
            Assert.Throws<NotSupportedException>(() => SapLookUp.GetLookUp(SapLookUp.SAP_9_2));
        }
    }
}
