/*
 * Holds the table name and every column name of the "@QUALARO_DMSSETTINGS" table as string
 * constants, together with two enums for scanner and barcode choices. Code and other classes use
 * these constants so that column names are written in one place. The class is abstract, so it is
 * only used through derived types.
 */
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig {
    /// <summary>
    /// Derives from TableDefinitionBase, so row classes built on it get that base's column handling
    /// along with these names.
    /// </summary>
    public abstract class DMSSETTINGS: TableDefinitionBase {

        /// <summary>
        /// Declared as const, so the values can appear in attribute arguments and switch labels and
        /// are compiled into callers. Callers compiled earlier keep the old value until they are
        /// rebuilt.
        /// </summary>
        public const string TableName = "@QUALARO_DMSSETTINGS";
        /// <summary>
        /// Code and Name carry no U_ prefix, unlike every other column name listed here.
        /// </summary>
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string AddInboxInfo = "U_AddInboxInfo";
        public const string ArchiveOnUpdate = "U_ArchiveOnUpdate";
        public const string AtGlblArchFldSec = "U_AtGlblArchFldSec";
        public const string AtLclArchFldSec = "U_AtLclArchFldSec";
        public const string AtUsGArchFldSec = "U_AtUsGArchFldSec";
        public const string BackupCheck = "U_BackupCheck";
        public const string BarcodeLabelText = "U_BarcodeLabelText";
        public const string BarCodeLeft = "U_BarCodeLeft";
        public const string BarCodeTop = "U_BarCodeTop";
        public const string BarcodeType = "U_BarcodeType";
        public const string QualaroDmsDbName = "U_QualaroDmsDbName";
        public const string CreateDate = "U_CreateDate";
        public const string DbName_H2 = "U_DbName_H2";
        public const string DbPassword = "U_DbPassword";
        public const string DbUserName = "U_DbUserName";
        public const string ErpGuid = "U_ErpGuid";
        public const string ExportEInvoice = "U_ExportEInvoice";
        public const string GlobArchFolChkSec = "U_GlobArchFolChkSec";
        public const string GloScanFold = "U_GloScanFold";
        public const string InboxCount = "U_InboxCount";
        public const string InboxDelay = "U_InboxDelay";
        public const string IncomDocu = "U_IncomDocu";
        public const string InstallationId = "U_InstallationId";
        public const string LocArchFolChkSec = "U_LocArchFolChkSec";
        public const string MetaIdSwitch = "U_MetaIdSwitch";
        public const string OcrCode = "U_OcrCode";
        public const string OcrConfThres = "U_OcrConfThres";
        public const string OcrResolution = "U_OcrResolution";
        public const string OutgDocBackgr = "U_OutgDocBackgr";
        public const string OutgoDocu = "U_OutgoDocu";
        public const string OutIncDocu = "U_OutIncDocu";
        public const string OutInSLay = "U_OutInSLay";
        public const string OutSLay = "U_OutSLay";
        public const string PriBarArcInDo = "U_PriBarArcInDo";
        public const string PrinterName = "U_PrinterName";
        public const string ReadScanSet = "U_ReadScanSet";
        public const string ScanDriver = "U_ScanDriver";
        public const string ScanTimeout = "U_ScanTimeout";
        public const string SendToQUALARO = "U_SendToQUALARO";
        public const string ServerName = "U_ServerName";
        public const string ShowFulltextSearch = "U_ShowFulltextSearch";
        public const string ShowLinked = "U_ShowLinked";
        public const string SystemId = "U_SystemId";
        public const string TraceUntil = "U_TraceUntil";
        public const string UseOcrRec = "U_UseOcrRec";
        public const string UsGArchFolChkSec = "U_UsGArchFolChkSec";
        public const string WebShowSetDoc = "U_WebShowSetDoc";
        public const string WorkFold = "U_WorkFold";

        /// <summary>
        /// The protected constructor lets derived row types call this base constructor. Nothing
        /// else can construct this type.
        /// </summary>
        protected DMSSETTINGS() {}

        /// <summary>
        /// The members take the values 0 and 1 in declaration order. Reordering the members, or
        /// inserting a new one before the end, changes the number each driver maps to.
        /// </summary>
        public enum ScanDrivers { EzTwain, SaraffTwain }
        /// <summary>
        /// The same ordering rule applies here: QrCode is 0 and Code39 is 1.
        /// </summary>
        public enum BarcodeTypes { QrCode, Code39 }
    }
}
