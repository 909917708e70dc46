/*
 * Holds the OOCR table name and its three column names as constants, which OOCRRow uses for its
 * attributes, column lookup and primary key.
 */
using System.Data.Odbc;

using QUALARO.DBMS.Link.TableDefinitions.SAP;


namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OOCR : TableDefinitionBase
    {
        #region Constants
        public const string TableName = "OOCR";

        #region Column Names
        public const string Active = "Active";
        public const string OcrCode = "OcrCode";
        public const string OcrName = "OcrName";
        #endregion Column Names

        #endregion Constants
    }
}
