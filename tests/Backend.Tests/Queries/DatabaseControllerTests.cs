using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Queries;
using Xunit;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class DatabaseControllerTests
    {
        // Job 8: the controller inserts a row of a QUALARO table, selects it by its keys, updates one column and deletes it;
        // selecting the row once it is gone comes back as a failed result.
        [Fact]
        public void InsertsSelectsUpdatesAndDeletesARow()
        {
            var queries = StandIn.Queries();
            queries.Delete(new CUSTOMSETTINGSRow { S_Code = "JOB8" });

            Assert.True(queries.Insert(new CUSTOMSETTINGSRow { S_Code = "JOB8", Key = "Job8Key", Value = "first" }, true).Success);

            var row = new CUSTOMSETTINGSRow { S_Code = "JOB8" };
            Assert.True(queries.Refresh(row).Success);
            Assert.Equal(("Job8Key", "first"), (row.Key.Value, row.Value.Value));

            row.Value = "second";
            Assert.Equal(1, queries.Update(row).AffectedRows);
            var updated = new CUSTOMSETTINGSRow { S_Code = "JOB8" };
            queries.Refresh(updated);
            Assert.Equal("second", updated.Value.Value);

            Assert.Equal(1, queries.Delete(row).AffectedRows);
            Assert.False(queries.Refresh(new CUSTOMSETTINGSRow { S_Code = "JOB8" }).Success);

            // a row inserted where it is missing gives back the value selected from it
            Assert.Equal("third", queries.InsertIfMissingAndReturnFirstResult<string>("INSERT INTO [@QUALARO_CUSTOMSETTINGS] ([Code], [Name], [U_Value]) VALUES ('JOB8', 'Job8Key', 'third')",
                "SELECT [U_Value] FROM [@QUALARO_CUSTOMSETTINGS] WHERE [Code] = 'JOB8'").Value);
            queries.Delete(new CUSTOMSETTINGSRow { S_Code = "JOB8" });
        }
    }
}
