/*
 * Manages the category rows in [@QUALARO_CATEGORY], how archive rows point to them through
 * U_CategoryId, and how object types point to them through U_DefaultCategory. Most operations come
 * in two overloads. One takes an optional OdbcTransaction and runs on SapDatabase. The other takes
 * an IDatabase and falls back to GetDatabase("@QUALARO_CATEGORY") when it is null. SaveCategories
 * runs a whole batch of changes inside RunInTransaction using the IDatabase overloads. Deletion is
 * guarded by the archive-usage check and the default-category check before the raw DELETE runs.
 */
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using QUALARO.Globals.SAP.Enumerations;

using System.Data.Odbc;
using System.Collections.Generic;
using QUALAROArchive = QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;

namespace QUALARO.DBMS.Queries
{


    public partial class DatabaseQueries : DatabaseController
    {
    
      /// <summary>
      /// Points one archive row at a category and stamps UpdateDate with the server time. The
      /// category id is not checked for existence here.
      /// </summary>
      public Result SetCategory(int archiveId, int categoryId)
        {
            var query = (Query)@"UPDATE [@QUALARO_ARCHIVE] SET [U_CategoryId] = ?, [UpdateDate] = GETDATE() WHERE [DocEntry] = ?";
            query.AddParams(categoryId, archiveId);
            var result = SapDatabase.RunNonQuery(query);
            return WrapOrLog(result);
        }

        /// <summary>
        /// Each key is a category id and each value is a name, and the pair decides the action. For
        /// example, with {5:"Invoices", 7:"", 0:"New"}, where 5 and 7 exist: 5 is renamed, 7 is
        /// deleted, and "New" is added under a fresh DocEntry. The key of an entry that does not
        /// exist is ignored.
        /// </summary>
        public Result SaveCategories(Dictionary<int, string> categories)
        {
            // The handle handed to the lambda goes to DoesCategoryExist's IDatabase overload, so
            // the update, delete and add calls below also resolve to their IDatabase overloads on
            // that same handle.
            var result = RunInTransaction(SapDatabase, transaction =>
          {
              foreach (var category in categories)
              {
              
              var idResult = DoesCategoryExist(category.Key, transaction);
              // The first failing entry returns its result out of the lambda, and no later entries
              // are processed.
              if(!idResult.Success)
                return idResult;
              if (idResult.Value)
              {
                  if (!string.IsNullOrEmpty(category.Value))
                  {
                      // if value is not null or empty -> Update value
                      var updateResult = UpdateCategoryName(category.Key, category.Value, transaction);
                      if (!updateResult.Success)
                          return updateResult;
                      continue ;
                  }
                  // else -> Delete value
                  var deleteResult = DeleteCategory(category.Key, transaction);
                  if (!deleteResult.Success)
                      return deleteResult;
                  continue ;
              }
              
              // A missing id with an empty or null name is skipped without error.
              if (!string.IsNullOrEmpty(category.Value))
              {
                  var addResult = AddCategory(category.Value, transaction);
                  if(!addResult.Success)
                      return addResult;
              }
              
                  
          }
              return Result.SuccessResult;
          });

            return WrapOrLog(result);
        }
        
        /// <summary>
        /// Checks archive usage before default-category assignment. If both hold, the caller gets
        /// the archive message.
        /// </summary>
        public Result DeleteCategory(int categoryId, OdbcTransaction transaction = null)
        {
            var categoryInUse = CategoryIsUsedInArchive(categoryId, transaction);
            if (!categoryInUse.Success)
                return categoryInUse;
            if (categoryInUse.Value)
                return new Result(false, "Cannot delete category that is assigned to an archive", null);
            
            var isCategoryAssignedAsDefaultCategory = IsCategoryAssignedAsDefaultCategory(categoryId, transaction);
            if (!isCategoryAssignedAsDefaultCategory.Success)
                return isCategoryAssignedAsDefaultCategory;
            if (isCategoryAssignedAsDefaultCategory.Value)
                return new Result(false, "Cannot delete category that is assigned as default category for an object type", null);
            

            return DeleteCategoryRaw(categoryId, transaction);
        }
        /// <summary>
        /// Runs both checks before looking at either value. If both hold, this overload reports the
        /// default-category message, unlike the transaction overload.
        /// </summary>
        internal Result DeleteCategory(int categoryId, IDatabase database)
        {
            if (database == null)
                database = GetDatabase("@QUALARO_CATEGORY");

            var categoryInUse = CategoryIsUsedInArchive(categoryId, database);
            if (!categoryInUse.Success)
                return categoryInUse;

            var isCategoryAssignedAsDefaultCategory = IsCategoryAssignedAsDefaultCategory(categoryId, database);
            if (!isCategoryAssignedAsDefaultCategory.Success)
                return isCategoryAssignedAsDefaultCategory;
            if (isCategoryAssignedAsDefaultCategory.Value)
                return new Result(false, "Cannot delete category that is assigned as default category for an object type", null);
            // The message here is shorter than the archive message in the transaction overload.
            if(categoryInUse.Value)
                return new Result(false, "Cannot delete category in use", null);

            return DeleteCategoryRaw(categoryId, database);
        }

        /// <summary>
        /// Skips the usage checks, so callers must run them first, as DeleteCategory does. Ids of
        /// zero or below are rejected without touching the database.
        /// </summary>
        private Result DeleteCategoryRaw(int categoryId, OdbcTransaction transaction = null)
        {
            if (categoryId <= 0)
                return new Result(false, "Invalid category id", null);

            var query = (Query)@"DELETE FROM [@QUALARO_CATEGORY] WHERE [DocEntry] = ?";
            query.AddParams(categoryId);
            var result = SapDatabase.RunNonQuery(query, transaction);

            return WrapOrLog(result);
        }
        /// <summary>
        /// Same DELETE as the transaction overload, but run on the given database or on the
        /// category table's database when none is given.
        /// </summary>
        internal Result DeleteCategoryRaw(int categoryId, IDatabase database = null)
        {
            if (categoryId <= 0)
                return new Result(false, "Invalid category id", null);
            if (database == null)
                database = GetDatabase("@QUALARO_CATEGORY");

            var query = (Query)@"DELETE FROM [@QUALARO_CATEGORY] WHERE [DocEntry] = ?";
            query.AddParams(categoryId);
            var result = database.RunNonQuery(query);

            return WrapOrLog(result);
        }

        /// <summary>
        /// Deletes many categories in one statement and returns the affected row count. Unlike
        /// DeleteCategory, it checks neither archive usage nor default-category assignment.
        /// </summary>
        public Result<int> DeleteCategoriesById(params int[] ids)
        {
            // An empty array returns early, because joining it would produce "IN ()", which the
            // database rejects.
            if (ids.Length == 0)
                return new Result<int>(0, true, "No ids to delete. Completed successfully");

            // The ints are joined into the SQL text, so ids {3, 8} become "IN (3, 8)". Ids that
            // match no row simply lower the count.
            var idsString = string.Join(", ", ids);
            var queryString = $@"DELETE FROM [@QUALARO_CATEGORY] WHERE [DocEntry] IN ({ idsString })";
            var result = SapDatabase.RunNonQuery((Query)queryString);

            return WrapOrLog(result, result.AffectedRows);
        }

        /// <summary>
        /// Renames a category on SapDatabase, optionally inside the caller's transaction. Names are
        /// not checked for uniqueness.
        /// </summary>
        public Result UpdateCategoryName(int categoryId, string categoryName, OdbcTransaction transaction = null)
        {
            if (categoryId <= 0)
                return new Result(false, "Invalid category id", null);

            var query = (Query)@"UPDATE [@QUALARO_CATEGORY] SET [U_CategoryName] = ? WHERE [DocEntry] = ?";
            query.AddParams(categoryName, categoryId);
            var result = SapDatabase.RunNonQuery(query, transaction);

            return WrapOrLog(result);
        }
        /// <summary>
        /// Same rename on the given database or the category table's database. SaveCategories uses
        /// this overload.
        /// </summary>
        internal Result UpdateCategoryName(int categoryId, string categoryName, IDatabase database)
        {
            if (categoryId <= 0)
                return new Result(false, "Invalid category id", null);
            if (database == null)
                database = GetDatabase("@QUALARO_CATEGORY");

            var query = (Query)@"UPDATE [@QUALARO_CATEGORY] SET [U_CategoryName] = ? WHERE [DocEntry] = ?";
            query.AddParams(categoryName, categoryId);
            var result = database.RunNonQuery(query);

            return WrapOrLog(result);
        }

        /// <summary>
        /// True when at least one archive row references the id. A count of 2 gives true, and 0
        /// gives false.
        /// </summary>
        internal Result<bool> CategoryIsUsedInArchive(int categoryId, IDatabase database)
        {
            if (categoryId <= 0)
                return new Result<bool>(false, false, "Invalid category id");
            if (database == null)
                database = GetDatabase("@QUALARO_CATEGORY");

            var query = (Query)@"SELECT COUNT(*) FROM [@QUALARO_ARCHIVE] WHERE [U_CategoryId] = ?";
            query.AddParams(categoryId);
            var result = database.RunScalarQuery<int>(query);

            return WrapOrLog(result, result.Value > 0, false);
        }
        /// <summary>
        /// Same count as the IDatabase overload, but on SapDatabase with an optional transaction.
        /// Ids of zero or below fail before any query runs.
        /// </summary>
        public Result<bool> CategoryIsUsedInArchive(int categoryId, OdbcTransaction transaction = null)
        {
            if (categoryId <= 0)
                return new Result<bool>(false, false, "Invalid category id");

            var query = (Query)@"SELECT COUNT(*) FROM [@QUALARO_ARCHIVE] WHERE [U_CategoryId] = ?";
            query.AddParams(categoryId);
            var result = SapDatabase.RunScalarQuery<int>(query, transaction);

            return WrapOrLog(result, result.Value > 0, false);
        }

        /// <summary>
        /// Counts object types whose U_DefaultCategory is this id, and any count above zero means
        /// assigned. The string extension AddParams builds the query directly from the SQL text.
        /// </summary>
        public Result<bool> IsCategoryAssignedAsDefaultCategory(int categoryId, IDatabase database)
        {
            if (categoryId <= 0)
                return new Result<bool>(false, false, "Invalid category id");
            if (database == null)
                database = GetDatabase("@QUALARO_CATEGORY");

            var query = @"SELECT COUNT(*) FROM [@QUALARO_OBJTYPES] WHERE [U_DefaultCategory] = ?"
                .AddParams(categoryId);
            var result = database.RunScalarQuery<int>(query);

            return WrapOrLog(result, result.Value > 0, false);
        }
        /// <summary>
        /// Transaction-capable variant of the default-category check, run on SapDatabase.
        /// </summary>
        public Result<bool> IsCategoryAssignedAsDefaultCategory(int categoryId, OdbcTransaction transaction = null)
        {
            if (categoryId <= 0)
                return new Result<bool>(false, false, "Invalid category id");

            var query = @"SELECT COUNT(*) FROM [@QUALARO_OBJTYPES] WHERE [U_DefaultCategory] = ?"
                .AddParams(categoryId);
            var result = SapDatabase.RunScalarQuery<int>(query, transaction);

            return WrapOrLog(result, result.Value > 0, false);
        }

        /// <summary>
        /// Inserts the row, then reports the largest DocEntry in the table as the new id. A failed
        /// insert returns -1 and never reaches the MAX query.
        /// </summary>
        private Result<int> AddCategory(string categoryName, IDatabase database )
        {
            if (database == null)
                database = GetDatabase("@QUALARO_CATEGORY");

            var newRow = new QUALAROArchive.CATEGORYRow { CategoryName = categoryName };
            var insertResult = Insert(newRow, database);
            if (!insertResult.Success)
                return LogErrorGetResult(insertResult, -1);

            // This query must run after the insert so that MAX picks up the row just written.
            var categoryIdResult =
                    database.RunScalarQuery<int>((Query)"SELECT MAX([DocEntry]) FROM [@QUALARO_CATEGORY]");

            return WrapOrLogScalar(categoryIdResult);
        }

        /// <summary>
        /// Passes null, so the insert goes to the category table's database rather than
        /// SapDatabase.
        /// </summary>
        public Result<int> AddCategory(string categoryName)
        {
            return AddCategory(categoryName, null);
        }

        /// <summary>
        /// Checks existence on SapDatabase and wraps the raw query result through WrapOrLog.
        /// </summary>
        public Result<bool> DoesCategoryExist(int categoryId)
        {
            return WrapOrLog(DoesCategoryExist(categoryId, SapDatabase));
        }

        /// <summary>
        /// Any returned row counts as existing. SaveCategories calls this with its transaction
        /// handle to decide between update/delete and add.
        /// </summary>
        private QueryResult<bool> DoesCategoryExist(int categoryId, IDatabase database)
        {
            return CheckIfHasResult("SELECT 1 FROM [@QUALARO_CATEGORY] WHERE [DocEntry]=?".AddParams(categoryId), database);
        }

        /// <summary>
        /// Matches names exactly as the database compares them, and reports true if any row has
        /// that name.
        /// </summary>
        public Result<bool> DoesCategoryNameExist(string categoryName)
        {
            var result =
                    CheckIfHasResult("SELECT 1 FROM [@QUALARO_CATEGORY] WHERE [U_CategoryName]=?".AddParams(categoryName), SapDatabase);

            return WrapOrLog(result);
        }

        /// <summary>
        /// Resolves an archive's category by joining through U_CategoryId. An unknown archive, or
        /// one whose category id matches no category row, gives zero rows and the "No values"
        /// failure.
        /// </summary>
        public Result<Category> GetCategory(int archiveId)
        {
            var query = (Query)"SELECT DT.[DocEntry], DT.[U_CategoryName] FROM [@QUALARO_CATEGORY] AS DT INNER JOIN [@QUALARO_ARCHIVE] AS A ON DT.[DocEntry] = A.[U_CategoryId] WHERE A.[DocEntry] = ? ";
            query.AddParams(archiveId);
            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
                return LogErrorGetResult<Category>(result, null);

            if (result.RowCount < 1)
                return Result.Fail<Category>("No values", null);

            var firstRow = result[0];

            // A row whose id or name is null is rejected rather than returned as a partly empty
            // Category.
            if (firstRow.IsNull(0) || firstRow.IsNull(1))
                return Result.Fail<Category>("No valid values", null);

            return Result.Wrap(new Category() {
                Id = firstRow.Get("DocEntry", 0),
                Name = firstRow.Get<string>("U_CategoryName", null), 
            });
        }

        /// <summary>
        /// Returns the name for one DocEntry, with failures logged through WrapOrLogScalar.
        /// </summary>
        public Result<string> GetCategoryNameById(int categoryId)
        {
            var query = (Query)@"SELECT [U_CategoryName] FROM [@QUALARO_CATEGORY] WHERE [DocEntry] = ?";
            query.AddParams(categoryId);
            var result = SapDatabase.RunScalarQuery<string>(query);

            return WrapOrLogScalar(result);
        }

        /// <summary>
        /// Looks up by name, so if several categories share a name, the scalar read decides which
        /// id comes back.
        /// </summary>
        public Result<int> GetCategoryIdByName(string categoryName)
        {
            var query = (Query)@"SELECT [DocEntry] FROM [@QUALARO_CATEGORY] WHERE [U_CategoryName] = ?";
            query.AddParams(categoryName);
            var result = SapDatabase.RunScalarQuery<int>(query);

            return WrapOrLogScalar(result);
        }
    }
}
