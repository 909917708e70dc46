/*
 * Names table CIN1 and its columns as constants. The three QUALARO constants hold the
 * "U_"-prefixed database names, while the others equal their own identifiers.
 */
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class CIN1 : TableDefinitionBase
    {
        public const string TableName = "CIN1";
        public const string DocEntry = nameof(DocEntry);
        public const string LineNum = nameof(LineNum);
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
    }
}
