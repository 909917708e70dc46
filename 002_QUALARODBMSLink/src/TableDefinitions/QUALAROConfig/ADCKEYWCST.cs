/*
 * Names the @QUALARO_ADCKEYWCST table and its columns as constants: the Code and Name system
 * columns, five U_OcrCode fields numbered 1 to 5, and U_VisOrder. Like ADCFUNCTIONS, it is
 * abstract and holds only names.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADCKEYWCST : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADCKEYWCST";
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        /// <summary>
        /// The five OcrCode constants differ only in their trailing digit. A sixth would need its
        /// own constant.
        /// </summary>
        public const string OcrCode1 = "U_OcrCode1";
        public const string OcrCode2 = "U_OcrCode2";
        public const string OcrCode3 = "U_OcrCode3";
        public const string OcrCode4 = "U_OcrCode4";
        public const string OcrCode5 = "U_OcrCode5";
        public const string VisOrder = "U_VisOrder";
    }
}
