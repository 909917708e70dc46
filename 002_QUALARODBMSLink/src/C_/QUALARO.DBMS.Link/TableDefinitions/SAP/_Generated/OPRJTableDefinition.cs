/*
 * Holds the OPRJ table name and its column-name constants, together with an enum of data sources.
 * Most constants equal their own identifier through nameof, while the user-defined columns carry
 * the database U_ prefix. The protected constructor only forwards to TableDefinitionBase, so the
 * class is used only through derived types.
 */
#nullable enable

using QUALARO.DBMS.Link;
using System.Diagnostics.CodeAnalysis;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OPRJ : TableDefinitionBase 
    {

        public const string TableName = "OPRJ";
        public const string Active = nameof( Active );
        public const string DataSource = nameof( DataSource );
        public const string Locked = nameof( Locked );
        public const string LogInstanc = nameof( LogInstanc );
        public const string PrjCode = nameof( PrjCode );
        public const string PrjName = nameof( PrjName );
        /// <summary>
        /// Unlike the nameof constants, these hold the prefixed database name, so the constant's
        /// identifier and its value differ.
        /// </summary>
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string UpdateDate = nameof( UpdateDate );
        public const string UserSign = nameof( UserSign );
        public const string UserSign2 = nameof( UserSign2 );
        public const string ValidFrom = nameof( ValidFrom );
        public const string ValidTo = nameof( ValidTo );

        protected OPRJ () : base ()
        {

        }

        /// <summary>
        /// The members have no explicit values, so each takes its declaration position starting at
        /// zero.
        /// </summary>
        public enum DataSources
        {

            DocGenerationWizard,
            RestoreWizard,
            Interface,
            Import,
            Unknown,
            DIAPI,
            PartnerImplementation,
            YearTransfer,
            Update
        }
    }
}
