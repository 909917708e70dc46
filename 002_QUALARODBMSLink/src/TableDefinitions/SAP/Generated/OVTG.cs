/*
 * Declares the table name "OVTG", the column names "Code" and "U_QUALARO_eINV_TaxCat", and a
 * nested enum of e-invoice tax categories. No row class or column binding is defined for this
 * table.
 */
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Describes the OVTG table
	/// </summary>
	public abstract class OVTG : TableDefinitionBase
	{
		/*--------------------------------------------------------------------------------------------
		 * Members
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "OVTG";

		/*--------------------------------------------------------------------------------------------
		 * Types
		 *--------------------------------------------------------------------------------------------*/
		public enum QUALARO_eINV_TaxCats
		{
			/// <summary>
			/// The members have no explicit values, so they run from 0 for VATReverseCharge to 8
			/// for ZeroRatedGoods. Reordering or inserting members shifts every numeric value after
			/// that point.
			/// </summary>
			VATReverseCharge,
			ExemptFromTax,
			FreeExportItemTaxNotCharged,
			VATExemptForEEAIntra_communitySupplyOfGoodsAndServices,
			CanaryIslandsGeneralIndirectTax,
			TaxForProductionServicesAndImportationInCeutaAndMelilla,
			ServicesOutsideScopeOfTax,
			StandardRate,
			ZeroRatedGoods,
		}

		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// Code
		/// </summary>
		public const string Code = "Code";
		/// <summary>
		/// U_QUALARO_eINV_TaxCat
		/// </summary>
		public const string QUALARO_eINV_TaxCat = "U_QUALARO_eINV_TaxCat";
	}
}
