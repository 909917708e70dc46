/*
 * Maps one row of the "@QUALARO_DMSSETTINGS" table onto typed column wrappers, one private field
 * per column, exposed through properties whose attributes describe the database column. The
 * constructor binds every field to its column description, UpdateColumnValues fills the fields
 * from a name-to-value dictionary, and GetColumnValues exports them into a new dictionary. These
 * three methods and the field list must name the same columns, so adding a column means touching
 * each of them. The primary key is Code alone, and Name is kept equal to it: the S_Code setter and
 * SetPrimaryKeys write both fields, and the S_Name setter refuses any assignment.
 */
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// The table attribute enables insert, select, update and delete and grants full modification
	/// permission. Each property below then describes its own column through a Column attribute,
	/// and the constructor relies on those attributes through GetPropertyColumns.
	/// </summary>
	[Table("@QUALARO_DMSSETTINGS",
		"QUALARO.DMS General Settings",
		
		canInsert: true,
		canSelect: true,
		canUpdate: true,
		canDelete: true,
		
		
		modificationPermission: Table.ModificationPermission.Full)]
	public class DMSSETTINGSRow
		: DMSSETTINGS, INoObject
	{
		/// <summary>
		/// Each backing field holds a ValueColumn wrapper rather than a bare value. The fields are
		/// passed by reference to the base helpers (SetColumn, UpdateColumn,
		/// UpdateColumnFromValues, AddColumnToDictionary), so those helpers can replace the stored
		/// wrapper and not only read it.
		/// </summary>
		private ValueColumn<string> _s_Code;
		/// <summary>
		/// Holds the Name column. The S_Code setter and SetPrimaryKeys write it with the same value
		/// as _s_Code, so the two fields stay in step.
		/// </summary>
		private ValueColumn<string> _s_Name;
		private ValueColumn<bool> _addInboxInfo;
		private ValueColumn<bool> _archiveOnUpdate;
		private ValueColumn<int> _atGlblArchFldSec;
		private ValueColumn<int> _atLclArchFldSec;
		private ValueColumn<int> _atUsGArchFldSec;
		private ValueColumn<int> _backupCheck;
		private ValueColumn<string> _barcodeLabelText;
		private ValueColumn<short> _barCodeLeft;
		private ValueColumn<short> _barCodeTop;
		/// <summary>
		/// Typed with the BarcodeTypes enum instead of a string. The ValidValue attributes on
		/// BarcodeType pair each enum member with the one-character code stored in the column.
		/// </summary>
		private ValueColumn<BarcodeTypes> _barcodeType;
		private ValueColumn<string> _qualaroDmsDbName;
		private ValueColumn<System.DateTime> _createDate;
		private ValueColumn<string> _dbName_H2;
		private ValueColumn<string> _dbPassword;
		private ValueColumn<string> _dbUserName;
		private ValueColumn<string> _erpGuid;
		private ValueColumn<bool> _exportEInvoice;
		private ValueColumn<int> _globArchFolChkSec;
		private ValueColumn<string> _gloScanFold;
		private ValueColumn<int> _inboxCount;
		private ValueColumn<int> _inboxDelay;
		private ValueColumn<string> _incomDocu;
		private ValueColumn<string> _installationId;
		private ValueColumn<int> _locArchFolChkSec;
		private ValueColumn<bool> _metaIdSwitch;
		private ValueColumn<string> _ocrCode;
		private ValueColumn<decimal> _ocrConfThres;
		private ValueColumn<int> _ocrResolution;
		private ValueColumn<string> _outgDocBackgr;
		private ValueColumn<string> _outgoDocu;
		private ValueColumn<string> _outIncDocu;
		private ValueColumn<string> _outInSLay;
		private ValueColumn<string> _outSLay;
		private ValueColumn<bool> _priBarArcInDo;
		private ValueColumn<string> _printerName;
		private ValueColumn<bool> _readScanSet;
		/// <summary>
		/// Typed with the ScanDrivers enum. The ValidValue attributes on ScanDriver give the stored
		/// code for each member.
		/// </summary>
		private ValueColumn<ScanDrivers> _scanDriver;
		private ValueColumn<int> _scanTimeout;
		private ValueColumn<bool> _sendToQUALARO;
		private ValueColumn<string> _serverName;
		private ValueColumn<bool> _showFulltextSearch;
		private ValueColumn<bool> _showLinked;
		private ValueColumn<string> _systemId;
		private ValueColumn<System.DateTime> _traceUntil;
		private ValueColumn<bool> _useOcrRec;
		private ValueColumn<int> _usGArchFolChkSec;
		private ValueColumn<bool> _webShowSetDoc;
		private ValueColumn<string> _workFold;

		/// <summary>
		/// Code is the only key column; GetPrimaryKeyColumns, GetPrimaryKeys and SetPrimaryKeys all
		/// use this field alone. Because the property is declared with new, it hides the base
		/// member instead of overriding it, so code that holds the row through a DMSSETTINGS
		/// reference reaches the base member, not this property.
		/// </summary>
		[Column("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public new ValueColumn<string> S_Code
		{
			get => _s_Code;
			set
			{	// The name must be set to the same value
				// Code is written before Name. If updating Code throws, the exception leaves the
				// setter before Name is touched, so Name is never moved ahead of Code.
				UpdateColumn(ref _s_Code, value);
				// Writes the same incoming value into Name. Assigning "ABC" to S_Code therefore
				// leaves both fields holding "ABC".
				UpdateColumn(ref _s_Name, value);
				
			}
		}

		/// <summary>
		/// The getter reads the Name field normally. Because the setter always throws, the only
		/// ways to change Name are through S_Code, SetPrimaryKeys or UpdateColumnValues.
		/// </summary>
		[Column("Name", false, false, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public new ValueColumn<string> S_Name
		{
			get => _s_Name;
			set
			{	// Set to ReadOnly!
				// Any assignment to S_Name fails with this exception, including one made by
				// generic code that copies values property by property. Callers should assign
				// S_Code, which updates both fields.
				throw new System.InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
				
			}
		}

		/// <summary>
		/// The YesNo attribute marks a bool property stored in a one-character column. This column
		/// is declared as Char with length 1.
		/// </summary>
		[Column("U_AddInboxInfo", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "N", "AddInboxInfo", "0;0;1", 32, false)]
		[YesNo]
		public new ValueColumn<bool> AddInboxInfo
		{
			get => _addInboxInfo;
			set
			{	
				UpdateColumn(ref _addInboxInfo, value);
				
			}
		}

		/// <summary>
		/// Also carries YesNo, but the column is declared as NVarChar of length 1 rather than Char.
		/// ShowLinked and SendToQUALARO are declared the same way.
		/// </summary>
		[Column("U_ArchiveOnUpdate", false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "ArchiveOnUpdate", "0;0;1", 35, false)]
		[YesNo]
		public new ValueColumn<bool> ArchiveOnUpdate
		{
			get => _archiveOnUpdate;
			set
			{	
				UpdateColumn(ref _archiveOnUpdate, value);
				
			}
		}

		/// <summary>
		/// An int property paired with OdbcType.Int, which is a 32-bit integer. The other int
		/// columns below use the same pairing.
		/// </summary>
		[Column("U_AtGlblArchFldSec", false, true, System.Data.Odbc.OdbcType.Int, 4, false, "300", "Interval automation global", "2;0;10", 41, false)]
		public new ValueColumn<int> AtGlblArchFldSec
		{
			get => _atGlblArchFldSec;
			set
			{	
				UpdateColumn(ref _atGlblArchFldSec, value);
				
			}
		}

		[Column("U_AtLclArchFldSec", false, true, System.Data.Odbc.OdbcType.Int, 4, false, "300", "Interval automation local", "2;0;10", 42, false)]
		public new ValueColumn<int> AtLclArchFldSec
		{
			get => _atLclArchFldSec;
			set
			{	
				UpdateColumn(ref _atLclArchFldSec, value);
				
			}
		}

		[Column("U_AtUsGArchFldSec", false, true, System.Data.Odbc.OdbcType.Int, 4, false, "300", "Interval automation group", "2;0;10", 43, false)]
		public new ValueColumn<int> AtUsGArchFldSec
		{
			get => _atUsGArchFldSec;
			set
			{	
				UpdateColumn(ref _atUsGArchFldSec, value);
				
			}
		}

		[Column("U_BackupCheck", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "BackupCheck", "2;0;10", 29, false)]
		public new ValueColumn<int> BackupCheck
		{
			get => _backupCheck;
			set
			{	
				UpdateColumn(ref _backupCheck, value);
				
			}
		}

		/// <summary>
		/// A string column declared as NVarChar with length 254. Most of the path-like and
		/// name-like string columns in this row use the same length.
		/// </summary>
		[Column("U_BarcodeLabelText", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "BarcodeLabelText", "0;0;254", 38, false)]
		public new ValueColumn<string> BarcodeLabelText
		{
			get => _barcodeLabelText;
			set
			{	
				UpdateColumn(ref _barcodeLabelText, value);
				
			}
		}

		/// <summary>
		/// A short property paired with OdbcType.SmallInt, a 16-bit integer. A value outside
		/// -32768..32767 cannot be held by the property's type.
		/// </summary>
		[Column("U_BarCodeLeft", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "BarCodeLeft", "2;0;4", 12, false)]
		public new ValueColumn<short> BarCodeLeft
		{
			get => _barCodeLeft;
			set
			{	
				UpdateColumn(ref _barCodeLeft, value);
				
			}
		}

		[Column("U_BarCodeTop", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "BarCodeTop", "2;0;4", 11, false)]
		public new ValueColumn<short> BarCodeTop
		{
			get => _barCodeTop;
			set
			{	
				UpdateColumn(ref _barCodeTop, value);
				
			}
		}

		/// <summary>
		/// Stored as one character and exposed as BarcodeTypes. Per the ValidValue attributes, "1"
		/// maps to QrCode and "2" maps to Code39.
		/// </summary>
		[Column("U_BarcodeType", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "1", "BarcodeType", "0;0;1", 22, false)]
		[ValidValue("1", "QrCode", BarcodeTypes.QrCode)]
		[ValidValue("2", "Code39", BarcodeTypes.Code39)]
		public new ValueColumn<BarcodeTypes> BarcodeType
		{
			get => _barcodeType;
			set
			{	
				UpdateColumn(ref _barcodeType, value);
				
			}
		}

		[Column("U_QualaroDmsDbName", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "QualaroDmsDbName", "0;0;100", 27, false)]
		public new ValueColumn<string> QualaroDmsDbName
		{
			get => _qualaroDmsDbName;
			set
			{	
				UpdateColumn(ref _qualaroDmsDbName, value);
				
			}
		}

		/// <summary>
		/// A DateTime property paired with OdbcType.DateTime. TraceUntil uses the same pairing.
		/// </summary>
		[Column("U_CreateDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "CreateDate", "3;0;8", 9, false)]
		public new ValueColumn<System.DateTime> CreateDate
		{
			get => _createDate;
			set
			{	
				UpdateColumn(ref _createDate, value);
				
			}
		}

		[Column("U_DbName_H2", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "DbName_H2", "0;0;254", 2, false)]
		public new ValueColumn<string> DbName_H2
		{
			get => _dbName_H2;
			set
			{	
				UpdateColumn(ref _dbName_H2, value);
				
			}
		}

		[Column("U_DbPassword", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "DbPassword", "0;0;254", 36, false)]
		public new ValueColumn<string> DbPassword
		{
			get => _dbPassword;
			set
			{	
				UpdateColumn(ref _dbPassword, value);
				
			}
		}

		[Column("U_DbUserName", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "DbUserName", "0;0;254", 37, false)]
		public new ValueColumn<string> DbUserName
		{
			get => _dbUserName;
			set
			{	
				UpdateColumn(ref _dbUserName, value);
				
			}
		}

		/// <summary>
		/// Declared as NVarChar of length 36, which is exactly the length of a GUID in its
		/// 8-4-4-4-12 text form.
		/// </summary>
		[Column("U_ErpGuid", false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "ErpGuid", "0;0;36", 8, false)]
		public new ValueColumn<string> ErpGuid
		{
			get => _erpGuid;
			set
			{	
				UpdateColumn(ref _erpGuid, value);
				
			}
		}

		[Column("U_ExportEInvoice", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "N", "Export qualaro.eINVOICE", "0;0;1", 47, false)]
		[YesNo]
		public new ValueColumn<bool> ExportEInvoice
		{
			get => _exportEInvoice;
			set
			{	
				UpdateColumn(ref _exportEInvoice, value);
				
			}
		}

		[Column("U_GlobArchFolChkSec", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "GlobArchFolChkSec", "2;0;10", 14, false)]
		public new ValueColumn<int> GlobArchFolChkSec
		{
			get => _globArchFolChkSec;
			set
			{	
				UpdateColumn(ref _globArchFolChkSec, value);
				
			}
		}

		[Column("U_GloScanFold", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "GloScanFold", "0;0;254", 13, false)]
		public new ValueColumn<string> GloScanFold
		{
			get => _gloScanFold;
			set
			{	
				UpdateColumn(ref _gloScanFold, value);
				
			}
		}

		[Column("U_InboxCount", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "InboxCount", "2;0;10", 23, false)]
		public new ValueColumn<int> InboxCount
		{
			get => _inboxCount;
			set
			{	
				UpdateColumn(ref _inboxCount, value);
				
			}
		}

		[Column("U_InboxDelay", false, false, System.Data.Odbc.OdbcType.Int, 4, false, "500", "InboxDelay", "2;0;10", 31, false)]
		public new ValueColumn<int> InboxDelay
		{
			get => _inboxDelay;
			set
			{	
				UpdateColumn(ref _inboxDelay, value);
				
			}
		}

		[Column("U_IncomDocu", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "IncomDocu", "0;0;254", 7, false)]
		public new ValueColumn<string> IncomDocu
		{
			get => _incomDocu;
			set
			{	
				UpdateColumn(ref _incomDocu, value);
				
			}
		}

		[Column("U_InstallationId", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "SAP B1 Installation Identifier", "0;0;50", 45, false)]
		public new ValueColumn<string> InstallationId
		{
			get => _installationId;
			set
			{	
				UpdateColumn(ref _installationId, value);
				
			}
		}

		[Column("U_LocArchFolChkSec", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "LocArchFolChkSec", "2;0;10", 15, false)]
		public new ValueColumn<int> LocArchFolChkSec
		{
			get => _locArchFolChkSec;
			set
			{	
				UpdateColumn(ref _locArchFolChkSec, value);
				
			}
		}

		[Column("U_MetaIdSwitch", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "N", "MetaIdSwitch", "0;0;1", 44, false)]
		[YesNo]
		public new ValueColumn<bool> MetaIdSwitch
		{
			get => _metaIdSwitch;
			set
			{	
				UpdateColumn(ref _metaIdSwitch, value);
				
			}
		}

		/// <summary>
		/// Declared as NVarChar with length 8, much shorter than the other string columns in this
		/// row.
		/// </summary>
		[Column("U_OcrCode", false, true, System.Data.Odbc.OdbcType.NVarChar, 8, false, null, "OcrCode", "0;0;8", 28, false)]
		public new ValueColumn<string> OcrCode
		{
			get => _ocrCode;
			set
			{	
				UpdateColumn(ref _ocrCode, value);
				
			}
		}

		/// <summary>
		/// A decimal property paired with OdbcType.Numeric, so the value is held as a decimal
		/// instead of a floating-point number.
		/// </summary>
		[Column("U_OcrConfThres", false, true, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "OcrConfThres", "4;37;16", 25, false)]
		public new ValueColumn<decimal> OcrConfThres
		{
			get => _ocrConfThres;
			set
			{	
				UpdateColumn(ref _ocrConfThres, value);
				
			}
		}

		[Column("U_OcrResolution", false, false, System.Data.Odbc.OdbcType.Int, 4, false, "200", "OCR Resolution", "2;0;10", 34, false)]
		public new ValueColumn<int> OcrResolution
		{
			get => _ocrResolution;
			set
			{	
				UpdateColumn(ref _ocrResolution, value);
				
			}
		}

		[Column("U_OutgDocBackgr", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "OutgDocBackgr", "0;0;254", 20, false)]
		public new ValueColumn<string> OutgDocBackgr
		{
			get => _outgDocBackgr;
			set
			{	
				UpdateColumn(ref _outgDocBackgr, value);
				
			}
		}

		[Column("U_OutgoDocu", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "OutgoDocu", "0;0;254", 3, false)]
		public new ValueColumn<string> OutgoDocu
		{
			get => _outgoDocu;
			set
			{	
				UpdateColumn(ref _outgoDocu, value);
				
			}
		}

		[Column("U_OutIncDocu", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "OutIncDocu", "0;0;254", 5, false)]
		public new ValueColumn<string> OutIncDocu
		{
			get => _outIncDocu;
			set
			{	
				UpdateColumn(ref _outIncDocu, value);
				
			}
		}

		[Column("U_OutInSLay", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "OutInSLay", "0;0;254", 6, false)]
		public new ValueColumn<string> OutInSLay
		{
			get => _outInSLay;
			set
			{	
				UpdateColumn(ref _outInSLay, value);
				
			}
		}

		[Column("U_OutSLay", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "OutSLay", "0;0;254", 4, false)]
		public new ValueColumn<string> OutSLay
		{
			get => _outSLay;
			set
			{	
				UpdateColumn(ref _outSLay, value);
				
			}
		}

		[Column("U_PriBarArcInDo", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "N", "PriBarArcInDo", "0;0;1", 21, false)]
		[YesNo]
		public new ValueColumn<bool> PriBarArcInDo
		{
			get => _priBarArcInDo;
			set
			{	
				UpdateColumn(ref _priBarArcInDo, value);
				
			}
		}

		[Column("U_PrinterName", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "PrinterName", "0;0;254", 10, false)]
		public new ValueColumn<string> PrinterName
		{
			get => _printerName;
			set
			{	
				UpdateColumn(ref _printerName, value);
				
			}
		}

		[Column("U_ReadScanSet", false, true, System.Data.Odbc.OdbcType.Char, 1, false, null, "ReadScanSet", "0;0;1", 16, false)]
		[YesNo]
		public new ValueColumn<bool> ReadScanSet
		{
			get => _readScanSet;
			set
			{	
				UpdateColumn(ref _readScanSet, value);
				
			}
		}

		/// <summary>
		/// Stored as one character and exposed as ScanDrivers. Per the ValidValue attributes, "0"
		/// maps to EzTwain and "1" maps to SaraffTwain.
		/// </summary>
		[Column("U_ScanDriver", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "0", "ScanDriver", "0;0;1", 18, false)]
		[ValidValue("0", "EzTwain", ScanDrivers.EzTwain)]
		[ValidValue("1", "SaraffTwain", ScanDrivers.SaraffTwain)]
		public new ValueColumn<ScanDrivers> ScanDriver
		{
			get => _scanDriver;
			set
			{	
				UpdateColumn(ref _scanDriver, value);
				
			}
		}

		[Column("U_ScanTimeout", false, false, System.Data.Odbc.OdbcType.Int, 4, false, "15000", "ScanTimeout", "2;0;10", 17, false)]
		public new ValueColumn<int> ScanTimeout
		{
			get => _scanTimeout;
			set
			{	
				UpdateColumn(ref _scanTimeout, value);
				
			}
		}

		/// <summary>
		/// A YesNo bool property stored in an NVarChar column of length 1.
		/// </summary>
		[Column("U_SendToQUALARO", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, "Y", "SendToQUALARO", "0;0;6", 19, false)]
		[YesNo]
		public new ValueColumn<bool> SendToQUALARO
		{
			get => _sendToQUALARO;
			set
			{	
				UpdateColumn(ref _sendToQUALARO, value);
				
			}
		}

		[Column("U_ServerName", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Company server name", "0;0;254", 49, false)]
		public new ValueColumn<string> ServerName
		{
			get => _serverName;
			set
			{	
				UpdateColumn(ref _serverName, value);
				
			}
		}

		[Column("U_ShowFulltextSearch", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "Y", "ShowFulltextSearch", "0;0;1", 30, false)]
		[YesNo]
		public new ValueColumn<bool> ShowFulltextSearch
		{
			get => _showFulltextSearch;
			set
			{	
				UpdateColumn(ref _showFulltextSearch, value);
				
			}
		}

		[Column("U_ShowLinked", false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "Show Linked", "0;0;1", 48, false)]
		[YesNo]
		public new ValueColumn<bool> ShowLinked
		{
			get => _showLinked;
			set
			{	
				UpdateColumn(ref _showLinked, value);
				
			}
		}

		[Column("U_SystemId", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "SAP B1 System Identifier", "0;0;50", 46, false)]
		public new ValueColumn<string> SystemId
		{
			get => _systemId;
			set
			{	
				UpdateColumn(ref _systemId, value);
				
			}
		}

		[Column("U_TraceUntil", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "Tracelog Enddate", "3;0;8", 39, false)]
		public new ValueColumn<System.DateTime> TraceUntil
		{
			get => _traceUntil;
			set
			{	
				UpdateColumn(ref _traceUntil, value);
				
			}
		}

		[Column("U_UseOcrRec", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "N", "UseOcrRec", "0;0;1", 24, false)]
		[YesNo]
		public new ValueColumn<bool> UseOcrRec
		{
			get => _useOcrRec;
			set
			{	
				UpdateColumn(ref _useOcrRec, value);
				
			}
		}

		[Column("U_UsGArchFolChkSec", false, true, System.Data.Odbc.OdbcType.Int, 4, false, "300", "Timer for UserGroup Archive", "2;0;10", 40, false)]
		public new ValueColumn<int> UsGArchFolChkSec
		{
			get => _usGArchFolChkSec;
			set
			{	
				UpdateColumn(ref _usGArchFolChkSec, value);
				
			}
		}

		[Column("U_WebShowSetDoc", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "N", "WebShowSetDoc", "0;0;1", 26, false)]
		[YesNo]
		public new ValueColumn<bool> WebShowSetDoc
		{
			get => _webShowSetDoc;
			set
			{	
				UpdateColumn(ref _webShowSetDoc, value);
				
			}
		}

		[Column("U_WorkFold", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "WorkFold", "0;0;254", 33, false)]
		public new ValueColumn<string> WorkFold
		{
			get => _workFold;
			set
			{	
				UpdateColumn(ref _workFold, value);
				
			}
		}

		/// <summary>
		/// Runs the base constructor first, then binds each backing field to the column description
		/// built from its property's attributes. Until SetColumn has run for a field, that field
		/// has not been bound to any column.
		/// </summary>
		public DMSSETTINGSRow() : base()
		{
			// Fetches the column descriptions once and reuses them for every field. The lookup
			// keys used below are the property names as written in this class.
			var columns = GetPropertyColumns();
			// The string key must match the property name exactly. Renaming a property without
			// changing its key here breaks the binding for that column.
			SetColumn(ref _s_Code, columns["S_Code"]);
			SetColumn(ref _s_Name, columns["S_Name"]);
			
			// The remaining columns follow the same pattern, one SetColumn call per field. Their
			// order does not match the column indices given in the attributes.
			SetColumn(ref _addInboxInfo, columns["AddInboxInfo"]);
			SetColumn(ref _archiveOnUpdate, columns["ArchiveOnUpdate"]);
			SetColumn(ref _atGlblArchFldSec, columns["AtGlblArchFldSec"]);
			SetColumn(ref _atLclArchFldSec, columns["AtLclArchFldSec"]);
			SetColumn(ref _atUsGArchFldSec, columns["AtUsGArchFldSec"]);
			SetColumn(ref _backupCheck, columns["BackupCheck"]);
			SetColumn(ref _barcodeLabelText, columns["BarcodeLabelText"]);
			SetColumn(ref _barCodeLeft, columns["BarCodeLeft"]);
			SetColumn(ref _barCodeTop, columns["BarCodeTop"]);
			SetColumn(ref _barcodeType, columns["BarcodeType"]);
			SetColumn(ref _qualaroDmsDbName, columns["QualaroDmsDbName"]);
			SetColumn(ref _createDate, columns["CreateDate"]);
			SetColumn(ref _dbName_H2, columns["DbName_H2"]);
			SetColumn(ref _dbPassword, columns["DbPassword"]);
			SetColumn(ref _dbUserName, columns["DbUserName"]);
			SetColumn(ref _erpGuid, columns["ErpGuid"]);
			SetColumn(ref _exportEInvoice, columns["ExportEInvoice"]);
			SetColumn(ref _globArchFolChkSec, columns["GlobArchFolChkSec"]);
			SetColumn(ref _gloScanFold, columns["GloScanFold"]);
			SetColumn(ref _inboxCount, columns["InboxCount"]);
			SetColumn(ref _inboxDelay, columns["InboxDelay"]);
			SetColumn(ref _incomDocu, columns["IncomDocu"]);
			SetColumn(ref _installationId, columns["InstallationId"]);
			SetColumn(ref _locArchFolChkSec, columns["LocArchFolChkSec"]);
			SetColumn(ref _metaIdSwitch, columns["MetaIdSwitch"]);
			SetColumn(ref _ocrCode, columns["OcrCode"]);
			SetColumn(ref _ocrConfThres, columns["OcrConfThres"]);
			SetColumn(ref _ocrResolution, columns["OcrResolution"]);
			SetColumn(ref _outgDocBackgr, columns["OutgDocBackgr"]);
			SetColumn(ref _outgoDocu, columns["OutgoDocu"]);
			SetColumn(ref _outIncDocu, columns["OutIncDocu"]);
			SetColumn(ref _outInSLay, columns["OutInSLay"]);
			SetColumn(ref _outSLay, columns["OutSLay"]);
			SetColumn(ref _priBarArcInDo, columns["PriBarArcInDo"]);
			SetColumn(ref _printerName, columns["PrinterName"]);
			SetColumn(ref _readScanSet, columns["ReadScanSet"]);
			SetColumn(ref _scanDriver, columns["ScanDriver"]);
			SetColumn(ref _scanTimeout, columns["ScanTimeout"]);
			SetColumn(ref _sendToQUALARO, columns["SendToQUALARO"]);
			SetColumn(ref _serverName, columns["ServerName"]);
			SetColumn(ref _showFulltextSearch, columns["ShowFulltextSearch"]);
			SetColumn(ref _showLinked, columns["ShowLinked"]);
			SetColumn(ref _systemId, columns["SystemId"]);
			SetColumn(ref _traceUntil, columns["TraceUntil"]);
			SetColumn(ref _useOcrRec, columns["UseOcrRec"]);
			SetColumn(ref _usGArchFolChkSec, columns["UsGArchFolChkSec"]);
			SetColumn(ref _webShowSetDoc, columns["WebShowSetDoc"]);
			SetColumn(ref _workFold, columns["WorkFold"]);
		}

		/// <summary>
		/// Loads column values from a name-to-value dictionary, one helper call per field. The
		/// valuesAreDbValues flag is passed through unchanged, so every field in a single call
		/// reads the values in the same form.
		/// </summary>
		internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
			// Name is read from the dictionary directly into its field. This goes around the
			// S_Name setter, which would throw, and it does not copy Code into Name.
			UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _addInboxInfo, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _archiveOnUpdate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _atGlblArchFldSec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _atLclArchFldSec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _atUsGArchFldSec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _backupCheck, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _barcodeLabelText, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _barCodeLeft, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _barCodeTop, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _barcodeType, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaroDmsDbName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _dbName_H2, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _dbPassword, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _dbUserName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _erpGuid, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _exportEInvoice, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _globArchFolChkSec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _gloScanFold, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _inboxCount, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _inboxDelay, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _incomDocu, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _installationId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _locArchFolChkSec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _metaIdSwitch, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _ocrCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _ocrConfThres, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _ocrResolution, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _outgDocBackgr, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _outgoDocu, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _outIncDocu, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _outInSLay, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _outSLay, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _priBarArcInDo, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _printerName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _readScanSet, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _scanDriver, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _scanTimeout, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _sendToQUALARO, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _serverName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _showFulltextSearch, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _showLinked, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _systemId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _traceUntil, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _useOcrRec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _usGArchFolChkSec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _webShowSetDoc, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _workFold, values, valuesAreDbValues);
		}

		/// <summary>
		/// Exports every column as a pair of its column description and its value. The
		/// valuesAreDbValues flag is passed to every helper call, so all entries in the result are
		/// produced in the same form.
		/// </summary>
		internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is created on each call, so the caller owns the result and changing
			// it does not affect the row.
			var values = new System.Collections.Generic.Dictionary<string, (Column column, object value)>();
			AddColumnToDictionary(ref _s_Code, values, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Name, values, valuesAreDbValues);
			AddColumnToDictionary(ref _addInboxInfo, values, valuesAreDbValues);
			AddColumnToDictionary(ref _archiveOnUpdate, values, valuesAreDbValues);
			AddColumnToDictionary(ref _atGlblArchFldSec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _atLclArchFldSec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _atUsGArchFldSec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _backupCheck, values, valuesAreDbValues);
			AddColumnToDictionary(ref _barcodeLabelText, values, valuesAreDbValues);
			AddColumnToDictionary(ref _barCodeLeft, values, valuesAreDbValues);
			AddColumnToDictionary(ref _barCodeTop, values, valuesAreDbValues);
			AddColumnToDictionary(ref _barcodeType, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaroDmsDbName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _createDate, values, valuesAreDbValues);
			AddColumnToDictionary(ref _dbName_H2, values, valuesAreDbValues);
			AddColumnToDictionary(ref _dbPassword, values, valuesAreDbValues);
			AddColumnToDictionary(ref _dbUserName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _erpGuid, values, valuesAreDbValues);
			AddColumnToDictionary(ref _exportEInvoice, values, valuesAreDbValues);
			AddColumnToDictionary(ref _globArchFolChkSec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _gloScanFold, values, valuesAreDbValues);
			AddColumnToDictionary(ref _inboxCount, values, valuesAreDbValues);
			AddColumnToDictionary(ref _inboxDelay, values, valuesAreDbValues);
			AddColumnToDictionary(ref _incomDocu, values, valuesAreDbValues);
			AddColumnToDictionary(ref _installationId, values, valuesAreDbValues);
			AddColumnToDictionary(ref _locArchFolChkSec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _metaIdSwitch, values, valuesAreDbValues);
			AddColumnToDictionary(ref _ocrCode, values, valuesAreDbValues);
			AddColumnToDictionary(ref _ocrConfThres, values, valuesAreDbValues);
			AddColumnToDictionary(ref _ocrResolution, values, valuesAreDbValues);
			AddColumnToDictionary(ref _outgDocBackgr, values, valuesAreDbValues);
			AddColumnToDictionary(ref _outgoDocu, values, valuesAreDbValues);
			AddColumnToDictionary(ref _outIncDocu, values, valuesAreDbValues);
			AddColumnToDictionary(ref _outInSLay, values, valuesAreDbValues);
			AddColumnToDictionary(ref _outSLay, values, valuesAreDbValues);
			AddColumnToDictionary(ref _priBarArcInDo, values, valuesAreDbValues);
			AddColumnToDictionary(ref _printerName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _readScanSet, values, valuesAreDbValues);
			AddColumnToDictionary(ref _scanDriver, values, valuesAreDbValues);
			AddColumnToDictionary(ref _scanTimeout, values, valuesAreDbValues);
			AddColumnToDictionary(ref _sendToQUALARO, values, valuesAreDbValues);
			AddColumnToDictionary(ref _serverName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _showFulltextSearch, values, valuesAreDbValues);
			AddColumnToDictionary(ref _showLinked, values, valuesAreDbValues);
			AddColumnToDictionary(ref _systemId, values, valuesAreDbValues);
			AddColumnToDictionary(ref _traceUntil, values, valuesAreDbValues);
			AddColumnToDictionary(ref _useOcrRec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _usGArchFolChkSec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _webShowSetDoc, values, valuesAreDbValues);
			AddColumnToDictionary(ref _workFold, values, valuesAreDbValues);
			// The dictionary holds one entry per AddColumnToDictionary call above, unless the
			// helper skips some columns.
			return values;
		}
		/// <summary>
		/// Hides the base Clone with new so callers get a DMSSETTINGSRow without a cast. The
		/// copying itself is done by TableDefinitionBase.Clone.
		/// </summary>
		public new DMSSETTINGSRow Clone()
		{ 
			return TableDefinitionBase.Clone(this);
		}
		/// <summary>
		/// Returns the identifier of the single key column, taken from the base type's S_Code
		/// member through the type name. The array length must agree with GetPrimaryKeyCount and
		/// with the length check in SetPrimaryKeys.
		/// </summary>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[]
			{
                DMSSETTINGS.S_Code
			};
		}

		/// <summary>
		/// Returns the current Code value in the same position as its column name in
		/// GetPrimaryKeyColumns, so the two arrays can be paired index by index.
		/// </summary>
		public override string[] GetPrimaryKeys()
		{
			return new[]
			{
				_s_Code.Value
			};
		}

		/// <summary>
		/// Accepts exactly one key and writes it to both Code and Name, the same way the S_Code
		/// setter does. Failures come back as a Result instead of an exception.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// A null array, an empty array and an array with two or more keys all fail here before
			// anything is written. For example, ("A") is accepted, while ("A", "B") returns
			// "Invalid set of keys".
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			// Code is written first and Name second, matching the S_Code setter. With keys ("X"),
			// both fields end up holding "X".
			try
			{
				UpdateColumn(ref _s_Code, keys[0]);
				UpdateColumn(ref _s_Name, keys[0]);
			}
			catch (System.Exception e)
			{
				// An exception from either update is turned into a failed Result with this message
				// instead of propagating to the caller.
				return e.AsResult("Unable to set all keys");
			}
			
			// Success is reported only when both updates completed without throwing.
			return Result.SuccessResult;
			
		}

		/// <summary>
		/// Always 1, matching the single-element arrays returned by GetPrimaryKeyColumns and
		/// GetPrimaryKeys and the length required by SetPrimaryKeys.
		/// </summary>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		/// <summary>
		/// Always returns true. This matches the setters: S_Code and SetPrimaryKeys copy Code into
		/// Name, and S_Name cannot be set on its own.
		/// </summary>
		public bool UsesCodeAsName()
		{
			return true;
		}
	}
}
