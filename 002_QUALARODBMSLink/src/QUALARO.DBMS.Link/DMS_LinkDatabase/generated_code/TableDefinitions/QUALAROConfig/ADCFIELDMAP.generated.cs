/*
 * Defines the @QUALARO_ADCFIELDMAP table name and its column names as string constants, so that
 * code refers to the table through these names instead of literal strings. Code and Name carry an
 * S_ prefix, and every other constant maps to a U_-prefixed column.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADCFIELDMAP : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADCFIELDMAP";
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string AdcCsv = "U_AdcCsv";
        public const string AdcField = "U_AdcField";
        public const string Direction = "U_Direction";
        public const string IsHeadUdf = "U_IsHeadUdf";
        public const string IsRowUdf = "U_IsRowUdf";
        public const string PackageCode = "U_PackageCode";
        public const string ProfileCode = "U_ProfileCode";
        public const string Query = "U_Query";
        public const string Remark = "U_Remark";
        public const string SapField = "U_SapField";
        public const string SortOrder = "U_SortOrder";
        public const string TrainArea = "U_TrainArea";
    }
}
