/*
 * Represents one row of the OVTG tax definition table with two columns: the key Code and the user
 * field U_QUALARO_eINV_TaxCat, whose stored codes map to enum members. The constructor binds each
 * backing field to its column metadata. Both fields are then copied into and out of dictionaries
 * in the same order. The primary key methods treat Code as the only key, so SetPrimaryKeys accepts
 * exactly one value.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
   [Table("OVTG", "Tax Definition", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
   public class OVTGRow : OVTG
   {
      private ValueColumn<string> _code;
      [Column("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 8, true, null, "Code", null, 0)]
      public ValueColumn<string> Code { get { return _code; } set { UpdateColumn(ref _code, value); } }
      private ValueColumn<OVTG.QUALARO_eINV_TaxCats> _qualaRo_eINV_TaxCat;
      /// <summary>
      /// Stored as an NVarChar of length 2 with default "S". The ValidValue attributes below pair
      /// each stored code with a description and an enum member, so "Z" stands for ZeroRatedGoods.
      /// </summary>
      [Column("U_QUALARO_eINV_TaxCat", false, false, System.Data.Odbc.OdbcType.NVarChar, 2, false, "S", "qualaro.eINVOICE tax category code", "0;0;2", 59)]
      [ValidValue("AE", "VAT Reverse Charge", OVTG.QUALARO_eINV_TaxCats.VATReverseCharge)]
      [ValidValue("E", "Exempt from tax", OVTG.QUALARO_eINV_TaxCats.ExemptFromTax)]
      [ValidValue("G", "Free export item, tax not charged", OVTG.QUALARO_eINV_TaxCats.FreeExportItemTaxNotCharged)]
      [ValidValue("K", "VAT exempt for EEA intra-community supply of goods and services", OVTG.QUALARO_eINV_TaxCats.VATExemptForEEAIntra_communitySupplyOfGoodsAndServices)]
      [ValidValue("L", "Canary Islands general indirect tax", OVTG.QUALARO_eINV_TaxCats.CanaryIslandsGeneralIndirectTax)]
      [ValidValue("M", "Tax for production, services and importation in Ceuta and Melilla", OVTG.QUALARO_eINV_TaxCats.TaxForProductionServicesAndImportationInCeutaAndMelilla)]
      [ValidValue("O", "Services outside scope of tax", OVTG.QUALARO_eINV_TaxCats.ServicesOutsideScopeOfTax)]
      [ValidValue("S", "Standard rate", OVTG.QUALARO_eINV_TaxCats.StandardRate)]
      [ValidValue("Z", "Zero rated goods", OVTG.QUALARO_eINV_TaxCats.ZeroRatedGoods)]
      public ValueColumn<OVTG.QUALARO_eINV_TaxCats> QUALARO_eINV_TaxCat { get { return _qualaRo_eINV_TaxCat; } set { UpdateColumn(ref _qualaRo_eINV_TaxCat, value); } }
      public OVTGRow()
      {
         // Each lookup key must exist in this column map for the matching field to get its column
         // metadata.
         var columns = GetPropertyColumns();
            SetColumn(ref _code, columns[OVTG.Code]);
            SetColumn(ref _qualaRo_eINV_TaxCat, columns["QUALARO_eINV_TaxCat"]);
      }
      

      internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object> values, bool valuesAreDbValues)
      {
            // Each field is read from the same values dictionary, and valuesAreDbValues is passed
            // through to tell whether the entries are database values.
            UpdateColumnFromValues(ref _code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_eINV_TaxCat, values, valuesAreDbValues);
      }

      internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
      {
         // Filled with one entry per field, pairing each column with its value.
         System.Collections.Generic.Dictionary<string, (Column, object)> values = new System.Collections.Generic.Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _code, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_eINV_TaxCat, values, valuesAreDbValues);
         return values;
      }

      public OVTGRow Clone()
      {
         return Clone<OVTGRow>(this);
      }

      public override string[] GetPrimaryKeyColumns()
      {
         return new[] { OVTG.Code };
      }
      public override string[] GetPrimaryKeys()
      {
         // Has the same length and order as GetPrimaryKeyColumns, so index 0 is the Code value.
         return new[] { _code.Value };
      }
      public override QUALARO.Globals.Utility.Result SetPrimaryKeys(params string[] keys)
      {
         // Rejects null or wrong-sized input before any field changes; SetPrimaryKeys("A", "B")
         // fails because 2 is not equal to the one key.
         if (keys == null || keys.Length != GetPrimaryKeyCount())
            return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _code, keys[0], false);
            }
            catch (System.Exception ex)
            {
               // Any exception from the update is returned as a failed Result instead of being
               // thrown to the caller.
               return QUALARO.Globals.Utility.ResultExtensions.AsResult(ex, "Unable to set all keys");
            }
         return QUALARO.Globals.Utility.Result.SuccessResult;
      }
      public override int GetPrimaryKeyCount()
      {
         // Must equal the length of the arrays from GetPrimaryKeyColumns and GetPrimaryKeys,
         // because SetPrimaryKeys checks its input against this count.
         return 1;
      }
   }
}
