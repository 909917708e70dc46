/*
 * Holds the OWOR table name and its column names as string constants, so callers can refer to
 * columns without literals. User fields keep their U_ prefix in the stored name, but the constant
 * names drop it.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
   public abstract class OWOR : TableDefinitionBase
   {
      public const string TableName = "OWOR";
      public const string CardCode = "CardCode";
      public const string Comments = "Comments";
      public const string DocEntry = "DocEntry";
      public const string DocNum = "DocNum";
      public const string DueDate = "DueDate";
      public const string OcrCode = "OcrCode";
      public const string Project = "Project";
      public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
      public const string CKSDMSFILEID = "U_CKSDMSFILEID";
      public const string CKSDMSID = "U_CKSDMSID";
      public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
      public const string UpdateDate = "UpdateDate";

      /// <summary>
      /// Protected, so only derived classes can create instances.
      /// </summary>
      protected OWOR()
      {
      }
   }
}
