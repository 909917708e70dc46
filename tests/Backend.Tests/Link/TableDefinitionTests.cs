using System.Collections.Generic;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using Xunit;

namespace Backend.Tests.Link
{
    public class TableDefinitionTests
    {
        // Job 7: a row maps database values through its valid values both ways, takes its column defaults,
        // reports and sets its primary keys, clones equal and rejects a value outside its valid values.
        [Fact]
        public void RowMapsValidValuesDefaultsAndKeys()
        {
            var row = new B1TOARCHIVERow();
            // A new row starts with Public as its default.
            Assert.Equal(B1TOARCHIVE.UserAccessIds.Public, row.UserAccessId.Value);

            // Database value "U" maps to Private; setting Internal writes "I" back.
            row.UpdateColumnValues(new Dictionary<string, object> { { B1TOARCHIVE.UserAccessId, "U" } }, true);
            Assert.Equal(B1TOARCHIVE.UserAccessIds.Private, row.UserAccessId.Value);
            row.UserAccessId = B1TOARCHIVE.UserAccessIds.Internal;
            Assert.Equal("I", row.GetColumnValues(true)[B1TOARCHIVE.UserAccessId].Item2);

            // Keys are passed as strings, in primary key column order.
            Assert.True(row.SetPrimaryKeys("42").Success);
            Assert.Equal(new[] { "DocEntry" }, row.GetPrimaryKeyColumns());
            Assert.Equal(new[] { "42" }, row.GetPrimaryKeys());
            Assert.Equal(row, row.Clone());

            // 99 is not among the valid values, so validation fails, though the assignment itself
            // does not throw.
            row.UserAccessId = (B1TOARCHIVE.UserAccessIds)99;
            Assert.False(row.ValidateConstraints().Success);
        }
    }
}
