/*
 * Seeds SAP users, a group, a category, a private archive and category permissions, then checks
 * category maintenance, permission look-ups, user access and web users through DatabaseQueries.
 * The Seeded list of table-plus-WHERE clauses is run before the test and in finally. It also
 * covers rows the calls themselves write, such as the added category and the web user. One check
 * builds DatabaseQueries inside a collectible load context that loads the back end's assemblies
 * again, so their static state starts empty. That instance is called through dynamic, because its
 * types are not the ones this test was compiled against.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using QUALARO.DBMS.Queries;
using QUALARO.Globals.Utility;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class PermissionTests
    {
        /// <summary>
        /// The back end's assemblies loaded afresh, as in a process that has not touched a row class yet
        /// </summary>
        private sealed class FreshLoad : AssemblyLoadContext
        {
            /// <summary>
            /// isCollectible lets the context and its assemblies be unloaded once nothing
            /// references them.
            /// </summary>
            public FreshLoad() : base(isCollectible: true)
            {
            }

            /// <summary>
            /// Only assemblies whose names start with "QUALARO." and that exist beside the test
            /// binaries load into this context. Returning null for every other assembly lets the
            /// default context supply it, so framework types stay shared.
            /// </summary>
            protected override Assembly Load(AssemblyName name)
            {
                string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
                return name.Name.StartsWith("QUALARO.") && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }

        /// <summary>
        /// The category entry uses LIKE 'T94%', so it also catches a category made by AddCategory,
        /// whose id is not known in advance.
        /// </summary>
        private static readonly string[] Seeded =
        {
            "[@QUALARO_ARCHIVE] WHERE [DocEntry] = 940001", "[@QUALARO_B1TOARCHIVE] WHERE [DocEntry] = 940001",
            "[@QUALARO_CATEGORY] WHERE [U_CategoryName] LIKE 'T94%'", "[OUSR] WHERE [USERID] IN (940, 941)", "[OUGR] WHERE [GroupId] = 940",
            "[USR7] WHERE [GroupId] = 940", "[@QUALARO_USRCATPRMSSNS] WHERE [Code] = 'T94U'", "[@QUALARO_GRPCATPRMSSNS] WHERE [Code] = 'T94G'",
            "[@QUALARO_WEBPERMISSIONS] WHERE [U_PermissionHash] = 'T94permission'", "[@QUALARO_WEBUSERS] WHERE [U_SboUsername] = 'u94web'",
        };

        // Job 11: categories added, renamed and deleted (one in use is refused), category permissions of a user and of a group,
        // the user access of a private archive (read in a fresh load too), a web user with a permission created and deleted.
        [Fact]
        public void CategoriesPermissionsUserAccessAndWebUsers()
        {
            var sap = new Db(StandIn.ConnectionString(StandIn.SapDatabase));
            foreach (string rows in Seeded)
                sap.RunNonQuery("DELETE FROM " + rows);
            try
            {
                // u94a owns the private archive 940001 of category 940; u94b is in group 940
                foreach (string row in new[]
                {
                    "[OUSR] ([USERID], [INTERNAL_K], [USER_CODE], [U_NAME]) VALUES (940, 940, 'u94a', 'User A'), (941, 941, 'u94b', 'User B')",
                    "[OUGR] ([GroupId], [GroupName]) VALUES (940, 'T94 group')", "[USR7] ([UserId], [GroupId]) VALUES (941, 940)",
                    "[@QUALARO_CATEGORY] ([DocEntry], [U_CategoryName]) VALUES (940, 'T94 in use')",
                    "[@QUALARO_ARCHIVE] ([DocEntry], [U_FileId], [U_ThumbnailId], [U_CategoryId]) VALUES (940001, 0, 0, 940)",
                    "[@QUALARO_B1TOARCHIVE] ([DocEntry], [U_ArchiveId], [U_ObjType], [U_PrimaryKey1], [U_UserAccessId], [U_UserCodeOwner]) VALUES (940001, 940001, 13, '940001', 'U', 'u94a')",
                    "[@QUALARO_USRCATPRMSSNS] ([Code], [LineId], [U_USERID], [U_CategoryId], [U_Permission]) VALUES ('T94U', 0, 940, 940, 3)",
                    "[@QUALARO_GRPCATPRMSSNS] ([Code], [LineId], [U_GroupId], [U_CategoryId], [U_Permission]) VALUES ('T94G', 0, 940, 940, 1)",
                })
                    Assert.True(sap.RunNonQuery("INSERT INTO " + row));
                // Created after the seeding loop, which asserts each insert, so a failed seed
                // stops the test before any query runs.
                var queries = StandIn.Queries();

                // AddCategory returns the new id. The rename, the name read, the delete and the
                // existence check all use that id.
                Result<int> added = queries.AddCategory("T94 new");
                Assert.True(added);
                Assert.True(queries.UpdateCategoryName(added.Value, "T94 renamed"));
                Assert.Equal("T94 renamed", queries.GetCategoryNameById(added.Value).Value);
                Assert.True(queries.DeleteCategory(added.Value));
                Assert.False(queries.DoesCategoryExist(added.Value).Value);
                // Archive 940001 uses category 940, and the test expects that delete to be refused
                // and the category to remain.
                Assert.False(queries.DeleteCategory(940));
                Assert.True(queries.DoesCategoryExist(940).Value);

                CategoryPermission userPermission = Assert.Single(queries.GetAllUserCategoryPermissions("u94a").Value);
                Assert.Equal((940, "T94 in use", Permission.None), (userPermission.Category.Id, userPermission.Category.Name, userPermission.Permission));
                Assert.Equal(new[] { 940 }, queries.GetPermittedCategories(new[] { 940 }).Value);
                // u94b has no user permission row of its own and is linked to group 940 through
                // USR7, yet the test expects Full for the archive's category.
                Assert.Equal(Permission.Full, queries.GetArchiveCategoryPermission(940001, "u94b").Value);

                // the private archive keeps u94b out, also where ValidValue's look-ups come first in the process
                dynamic fresh = Activator.CreateInstance(new FreshLoad().LoadFromAssemblyName(typeof(DatabaseQueries).Assembly.GetName()).GetType(typeof(DatabaseQueries).FullName),
                    null, 1000000, StandIn.ConnectionString(StandIn.SapDatabase), StandIn.ConnectionString(StandIn.QualaroDatabase));
                // Built with the same arguments as Queries(). GetUserAccessId returns an enum from
                // that context's own copy of the assembly, so it is compared by name rather than
                // by type.
                Assert.Equal("Private", fresh.GetUserAccessId(940001).Value.ToString());
                // Asked on the fresh instance before any other look-up there, the private archive
                // still keeps u94b out.
                Assert.False(fresh.HasUserAccess(940001, "u94b").Value);
                Assert.True(queries.HasUserAccess(940001, "u94a").Value);
                // Despite the Full category permission through the group, the private archive
                // gives u94b Permission.None as user permission.
                Assert.Equal(Permission.None, queries.GetUserPermission(940001, "u94b").Value);

                // CreateWebUser returns the new web user id, which every later web user call uses.
                Result<int> webUser = queries.CreateWebUser("u94web", "T94hash", true);
                Assert.True(webUser);
                Assert.True(queries.AddWebuserPermission(webUser.Value, "T94permission"));
                Assert.True(queries.HasWebUserPermission(webUser.Value, "T94permission").Value);
                Assert.Equal(webUser.Value, queries.GetWebUserId("u94web", WebUserType.SapUser).Value);
                // After deletion, the test expects the user's permissions to be gone as well.
                // GetWebUserId is expected to answer 0 for the name, not a failure.
                Assert.True(queries.DeleteWebUser(webUser.Value));
                Assert.Empty(queries.GetWebUserPermissions(webUser.Value).Value);
                Assert.Equal(0, queries.GetWebUserId("u94web", WebUserType.SapUser).Value);
            }
            finally
            {
                foreach (string rows in Seeded)
                    sap.RunNonQuery("DELETE FROM " + rows);
            }
        }
    }
}
