/*
 * Names the OADM table and twelve of its columns as string constants. It also declares three enums
 * for the DateFormat, DoMngMth and TimeFormat settings, each numbered from 0.
 */
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;
using System.Data.Odbc;
using System.Data.SqlTypes;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OADM : TableDefinitionBase
    {
        public const string TableName = "OADM";
        public const string Code = "Code";
        public const string CompnyName = "CompnyName";
        public const string DateFormat = "DateFormat";
        public const string DateSep = "DateSep";
        public const string DoMngMth = "DoMngMth";
        public const string E_Mail = "E_Mail";
        public const string MltpBrnchs = "MltpBrnchs";
        public const string PrjMngmnt = "PrjMngmnt";
        public const string TaxIdNum = "TaxIdNum";
        public const string TaxIdNum2 = "TaxIdNum2";
        public const string TaxIdNum3 = "TaxIdNum3";
        public const string TimeFormat = "TimeFormat";

        #region Enums

        /// <summary>
        /// Values are consecutive from 0 to 6, so an int outside that range cast to DateFormats has
        /// no named member.
        /// </summary>
        public enum DateFormats
        {
            DDMMYY= 0,
            DDMMCCYY= 1,
            MMDDYY= 2,
            MMDDCCYY= 3,
            CCYYMMDD= 4,
            DDMonthYYYY= 5,
            YYMMDD= 6,
        }

        public enum DoMngMths
        {
            BusinessPartnerAndDocument= 0,
            BusinessPartnerOnly= 1,
            DocumentOnly= 2,
        }

        public enum TimeFormats
        {
            _24H= 0,
            _12H= 1,
        }

        #endregion Enums
    }
}
