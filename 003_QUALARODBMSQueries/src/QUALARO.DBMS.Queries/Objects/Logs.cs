using System;
using System.Collections.Generic;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// One run of mailing documents (@QUALARO_MAILDOCSETTINGS) with the mail of each document.
    /// </summary>
    public class MailDocSettingsLog
    {
        public DateTime TimeStamp { get; set; }
        public QualaroObjTypes ObjectType { get; set; }
        public int DocumentsTotal { get; set; }
        public int DocumentsDispatched { get; set; }
        public List<MailDocTransferLog> TransferLogs { get; set; } = new List<MailDocTransferLog>();
    }

    /// <summary>
    /// The mail of one document (@QUALARO_MAILDOCTRANSFER).
    /// </summary>
    public class MailDocTransferLog
    {
        public DateTime TimeStamp { get; set; }
        public SboId SboId { get; set; }
        public string ReceiverMail { get; set; }
        public string Log { get; set; }
        public int Successful { get; set; }
    }

    /// <summary>
    /// One run of printing documents (@QUALARO_PRTDOCSETTINGS) with the print of each document.
    /// </summary>
    public class PrintDocSettingsLog
    {
        public DateTime TimeStamp { get; set; }
        public QualaroObjTypes ObjectType { get; set; }
        public int DocumentsTotal { get; set; }
        public int DocumentsDispatched { get; set; }
        public List<PrintDocTransferLog> TransferLogs { get; set; } = new List<PrintDocTransferLog>();
    }

    /// <summary>
    /// The print of one document (@QUALARO_PRTDOCTRANSFER).
    /// </summary>
    public class PrintDocTransferLog
    {
        public DateTime TimeStamp { get; set; }
        public SboId SboId { get; set; }
        public string PrinterName { get; set; }
        public int PrintCode { get; set; }
        public string Log { get; set; }
    }

    /// <summary>
    /// The last mail and print of a document; a status code below 0 means none.
    /// </summary>
    public class ExportStatus
    {
        public int MailStatusCode { get; set; }
        public string MailLog { get; set; }
        public int PrintStatusCode { get; set; }
        public string PrintLog { get; set; }
    }
}
