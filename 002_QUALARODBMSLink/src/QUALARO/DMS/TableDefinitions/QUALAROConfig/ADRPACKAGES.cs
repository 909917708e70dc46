/*
 * Names the @QUALARO_ADRPACKAGES table, defines its column names as string constants and declares
 * an Engines enum. The class is abstract, so it is used only through subclasses.
 */
using System;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using static QUALARO.Globals.Utility.ResultExtensions;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADRPACKAGES : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADRPACKAGES";

        #region Columns

        public const string S_Code = "Code";

        public const string S_Name = "Name";

        /// <summary>
        /// User-field constants keep the database's U_ prefix, so each value can be used directly
        /// as a column name.
        /// </summary>
        public const string QualaroSrchFld = "U_QualaroSrchFld";

        public const string Engine = "U_Engine";

        public const string FileData = "U_FileData";

        public const string FileName = "U_FileName";

        public const string IsPaymnt = "U_IsPaymnt";

        public const string IsPrice = "U_IsPrice";

        public const string RecType = "U_RecType";

        public const string SupBseObjs = "U_SupBseObjs";

        public const string SupTgtObjs = "U_SupTgtObjs";

        public const string TblHdrSrch = "U_TblHdrSrch";

        public const string Version = "U_Version";

        #endregion Columns

        #region Enums
        /// <summary>
        /// Nested in the class, so callers refer to it as ADRPACKAGES.Engines.
        /// </summary>
        public enum Engines
        {
            Iris,
            Sap,
        }
        #endregion Enums

        #region Constructors

        // No-argument constructor for sub-classes
        protected ADRPACKAGES() { }


        #endregion Constructors
    }
}
