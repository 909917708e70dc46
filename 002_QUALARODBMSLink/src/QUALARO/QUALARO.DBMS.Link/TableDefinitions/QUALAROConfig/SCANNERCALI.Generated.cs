using System;
using System.Linq;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// QUALARO.DMS Scanner Calibration<para />
    /// Static definitions for @QUALARO_SCANNERCALI table<para />
    /// </summary>
    public abstract class SCANNERCALI : TableDefinitionBase
    {
        /// <summary>
        /// The table name without quotes, i.e SCANNERCALI
        ///
        /// You can use this when doing queries: "SELECT * from [@QUALARO_SCANNERCALI]" (MSSQL)
        /// You can use this when doing queries: "SELECT * from &quot;@QUALARO_SCANNERCALI&quot;" (OracleDB)
        /// </summary>
        public const string TableName = "@QUALARO_SCANNERCALI";
        /// <summary>
        /// Alias for S_Code<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string S_Code = "Code";
        /// <summary>
        /// Alias for S_Name<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string S_Name = "Name";
        /// <summary>
        /// Alias for BarcodeType<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string BarcodeType = "U_BarcodeType";
        /// <summary>
        /// Alias for OptiSize<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string OptiSize = "U_OptiSize";
        /// <summary>
        /// Alias for ScannerName<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string ScannerName = "U_ScannerName";

        protected SCANNERCALI()
        {
        }

        /// <summary>
        /// Barcode Type<para />
        /// </summary>
        public enum BarcodeTypes
        {
            /// <summary>
            /// QR-Code
            /// </summary>
            QrCode = 0,
            /// <summary>
            /// Code39
            /// </summary>
            Code39 = 1,
        }
  
    }
}
