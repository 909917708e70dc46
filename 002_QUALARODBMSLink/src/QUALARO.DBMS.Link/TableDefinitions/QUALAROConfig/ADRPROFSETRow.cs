/*
 * Maps one row of the @QUALARO_ADRPROFSET table onto typed ValueColumn fields, one field per
 * column. Attributes on each matching property declare the column's database name, ODBC type,
 * size, default and label. The constructor binds every field to the column metadata found under
 * its property name; UpdateColumnValues then fills the fields from a name-to-value dictionary, and
 * GetColumnValues reads them back out in the same field order. Code is the only primary key and
 * Name is tied to it: setting S_Code or calling SetPrimaryKeys writes the same value to both,
 * while assigning S_Name directly throws.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    using System;
    using System.Collections.Generic;
    using Globals.Utility;
    using Odbc = System.Data.Odbc;

    /// <summary>
    /// The first argument is the database table name and the second its description; the five flags
    /// and Full permission are handed to the table framework, and their effect depends on how that
    /// framework reads TableAttribute.
    /// </summary>
    [TableAttribute("@QUALARO_ADRPROFSET", "QUALARO.DMS ADR Profile Settings", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ADRPROFSETRow : ADRPROFSET, INoObject
    {
        /// <summary>
        /// Each field below holds one column and is bound to its metadata in the constructor; the
        /// public properties return these fields and route assignments through UpdateColumn, except
        /// S_Name, whose setter throws.
        /// </summary>
        private ValueColumn<string> s_Code;
        /// <summary>
        /// Holds the Name column, which the S_Code setter and SetPrimaryKeys fill with the same
        /// value as Code; apart from those two, only the constructor binding and UpdateColumnValues
        /// touch it in this class.
        /// </summary>
        private ValueColumn<string> s_Name;
        private ValueColumn<string> adrPackageCode;
        private ValueColumn<string> adrProfileCode;
        /// <summary>
        /// Enum-typed fields such as this one store a short code in the database; the ValidValue
        /// attributes on the matching property pair each stored code with an enum member and a
        /// display label.
        /// </summary>
        private ValueColumn<ADRPROFSET.AmountInGrossNets> amountInGrossNet;
        /// <summary>
        /// Bool fields like this one back Char(1) columns marked YesNo, with N as the declared
        /// default.
        /// </summary>
        private ValueColumn<bool> asDefault;
        private ValueColumn<ADRPROFSET.BaseCorrects> baseCorrect;
        private ValueColumn<ADRPROFSET.BseSrchTyps> bseSrchTyp;
        private ValueColumn<string> calcFacPrc;
        private ValueColumn<string> calcFacQty;
        private ValueColumn<string> cardCode;
        private ValueColumn<string> cstmBaseRef;
        private ValueColumn<ADRPROFSET.DecimalSeperators> decimalSeperator;
        private ValueColumn<string> dfltPrchsItmCde;
        private ValueColumn<string> dfltPrchsItmNme;
        private ValueColumn<string> dfltSalesItmCde;
        private ValueColumn<string> dfltSalesItmNme;
        private ValueColumn<string> dfltWhs;
        private ValueColumn<ADRPROFSET.Processes> process;
        private ValueColumn<ADRPROFSET.ReferenceFields> referenceField;
        private ValueColumn<bool> requireBaseDoc;
        private ValueColumn<string> sapFreight1;
        private ValueColumn<string> sapFreight2;
        private ValueColumn<string> sapFreight3;
        private ValueColumn<string> searchTerm;
        private ValueColumn<string> serviceAccount;
        private ValueColumn<string> serviceDescription;
        private ValueColumn<ADRPROFSET.SinglePriceCalcs> singlePriceCalc;
        private ValueColumn<string> userCodeOwner;
        /// <summary>
        /// The only integer column in the class, declared as ODBC Int of size 4, unlike the
        /// NVarChar and Char columns around it.
        /// </summary>
        private ValueColumn<int> userGrpOwner;

        #region PROPERTY PLACEHOLDERS
        /// <summary>
        /// Code is the primary-key column: GetPrimaryKeyColumns names it and GetPrimaryKeys reads
        /// its value. The integers 0 to 29 in this class's column attributes are each used exactly
        /// once, with Code carrying 0 and Name 1.
        /// </summary>
        [ColumnAttribute("Code", true, false, Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code
        {
            get
            {
                return this.s_Code;
            }
            set
            {
                this.UpdateColumn<string>(ref this.s_Code, value);
                // Mirrors the new Code into Name, which agrees with UsesCodeAsName returning true;
                // through properties this is the only way Name changes, since the S_Name setter
                // refuses every value.
                this.UpdateColumn<string>(ref this.s_Name, value);
            }
        }

        /// <summary>
        /// Name has its own table column but no independent value through this class's properties:
        /// reads return the field that S_Code and SetPrimaryKeys keep in step with Code, and writes
        /// are refused.
        /// </summary>
        [ColumnAttribute("Name", false, false, Odbc.OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get
            {
                return this.s_Name;
            }
            set
            {
                // Any assignment throws, even one equal to the current Code, so callers must set
                // S_Code or use SetPrimaryKeys instead.
                throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
            }
        }

        /// <summary>
        /// The default -1 is shared by this column, AdrProfileCode and the three SapFreight
        /// columns. For the text and Char columns, the last part of the format string matches the
        /// column size, here 50; only the Int column UserGrpOwner differs.
        /// </summary>
        [ColumnAttribute("U_AdrPackageCode", false, false, Odbc.OdbcType.NVarChar, 50, false, "-1", "Adr Package", "0;0;50", 3, false)]
        public ValueColumn<string> AdrPackageCode
        {
            get
            {
                return this.adrPackageCode;
            }
            set
            {
                this.UpdateColumn<string>(ref this.adrPackageCode, value);
            }
        }

        [ColumnAttribute("U_AdrProfileCode", false, false, Odbc.OdbcType.NVarChar, 50, false, "-1", "Adr Profile", "0;0;50", 4, false)]
        public ValueColumn<string> AdrProfileCode
        {
            get
            {
                return this.adrProfileCode;
            }
            set
            {
                this.UpdateColumn<string>(ref this.adrProfileCode, value);
            }
        }

        /// <summary>
        /// Traced default: a new row stores N, which the ValidValue attributes pair with
        /// AmountInGrossNets.NetAmount; the other stored code, G, pairs with GrossAmount.
        /// </summary>
        [ColumnAttribute("U_AmountInGrossNet", false, false, Odbc.OdbcType.Char, 1, false, "N", "ADR Net/Gross Amount", "0;0;1", 10, false)][ValidValue("G", "Gross Amount", ADRPROFSET.AmountInGrossNets.GrossAmount)][ValidValue("N", "Net Amount", ADRPROFSET.AmountInGrossNets.NetAmount)]
        public ValueColumn<ADRPROFSET.AmountInGrossNets> AmountInGrossNet
        {
            get
            {
                return this.amountInGrossNet;
            }
            set
            {
                this.UpdateColumn<ADRPROFSET.AmountInGrossNets>(ref this.amountInGrossNet, value);
            }
        }

        [ColumnAttribute("U_AsDefault", false, false, Odbc.OdbcType.Char, 1, false, "N", "AsDefault", "0;0;1", 22, false)][YesNo]
        public ValueColumn<bool> AsDefault
        {
            get
            {
                return this.asDefault;
            }
            set
            {
                this.UpdateColumn<bool>(ref this.asDefault, value);
            }
        }

        /// <summary>
        /// Three stored codes: N for No (the default), D for Yes_TotalCorrection and Y for
        /// Yes_TotalAndLineCorrection. D and Y are not the first letters of their enum names, so a
        /// code's meaning has to be read from these attributes.
        /// </summary>
        [ColumnAttribute("U_BaseCorrect", false, false, Odbc.OdbcType.Char, 1, false, "N", "ADR Base Document Correct", "0;0;1", 7, false)][ValidValue("D", "Yes - Total Correction", ADRPROFSET.BaseCorrects.Yes_TotalCorrection)][ValidValue("N", "No", ADRPROFSET.BaseCorrects.No)][ValidValue("Y", "Yes - Total and Line Correction", ADRPROFSET.BaseCorrects.Yes_TotalAndLineCorrection)]
        public ValueColumn<ADRPROFSET.BaseCorrects> BaseCorrect
        {
            get
            {
                return this.baseCorrect;
            }
            set
            {
                this.UpdateColumn<ADRPROFSET.BaseCorrects>(ref this.baseCorrect, value);
            }
        }

        /// <summary>
        /// Unlike the other enum columns this one is NVarChar(10) and its codes are the digits 0 to
        /// 4; the default 0 pairs with BseSrchTyps.ItmCode and 4 with ItmCodeQtyPriceBefDiPrice.
        /// </summary>
        [ColumnAttribute("U_BseSrchTyp", false, false, Odbc.OdbcType.NVarChar, 10, false, "0", "BseSrchTyp", "0;0;10", 25, false)][ValidValue("0", "ItmCode", ADRPROFSET.BseSrchTyps.ItmCode)][ValidValue("1", "ItmCodeQty", ADRPROFSET.BseSrchTyps.ItmCodeQty)][ValidValue("2", "ItmCodeQtyPriceBefDi", ADRPROFSET.BseSrchTyps.ItmCodeQtyPriceBefDi)][ValidValue("3", "ItmCodeQtyPrice", ADRPROFSET.BseSrchTyps.ItmCodeQtyPrice)][ValidValue("4", "ItmCodeQtyPriceBefDiPrice", ADRPROFSET.BseSrchTyps.ItmCodeQtyPriceBefDiPrice)]
        public ValueColumn<ADRPROFSET.BseSrchTyps> BseSrchTyp
        {
            get
            {
                return this.bseSrchTyp;
            }
            set
            {
                this.UpdateColumn<ADRPROFSET.BseSrchTyps>(ref this.bseSrchTyp, value);
            }
        }

        /// <summary>
        /// CalcFacPrc and CalcFacQty are free text of up to 100 characters with no default; their
        /// attribute numbers 27 and 26 run opposite to their order in this class.
        /// </summary>
        [ColumnAttribute("U_CalcFacPrc", false, true, Odbc.OdbcType.NVarChar, 100, false, null, "Calculate Factor Price", "0;0;100", 27, false)]
        public ValueColumn<string> CalcFacPrc
        {
            get
            {
                return this.calcFacPrc;
            }
            set
            {
                this.UpdateColumn<string>(ref this.calcFacPrc, value);
            }
        }

        [ColumnAttribute("U_CalcFacQty", false, true, Odbc.OdbcType.NVarChar, 100, false, null, "Calculate Factor Qty", "0;0;100", 26, false)]
        public ValueColumn<string> CalcFacQty
        {
            get
            {
                return this.calcFacQty;
            }
            set
            {
                this.UpdateColumn<string>(ref this.calcFacQty, value);
            }
        }

        /// <summary>
        /// No default value; its attribute number 2 places it directly after Code and Name in the
        /// 0-to-29 sequence.
        /// </summary>
        [ColumnAttribute("U_CardCode", false, true, Odbc.OdbcType.NVarChar, 50, false, null, "Business partner code", "0;0;50", 2, false)]
        public ValueColumn<string> CardCode
        {
            get
            {
                return this.cardCode;
            }
            set
            {
                this.UpdateColumn<string>(ref this.cardCode, value);
            }
        }

        /// <summary>
        /// No default; it carries 29, the highest attribute number in the class.
        /// </summary>
        [ColumnAttribute("U_CstmBaseRef", false, true, Odbc.OdbcType.NVarChar, 50, false, null, "Custom Base Reference Field", "0;0;50", 29, false)]
        public ValueColumn<string> CstmBaseRef
        {
            get
            {
                return this.cstmBaseRef;
            }
            set
            {
                this.UpdateColumn<string>(ref this.cstmBaseRef, value);
            }
        }

        /// <summary>
        /// The default A pairs with DecimalSeperators.Auto, while the literal characters comma and
        /// full stop stored in this Char(1) column pair with DecimalComma and DecimalPoint.
        /// </summary>
        [ColumnAttribute("U_DecimalSeperator", false, false, Odbc.OdbcType.Char, 1, false, "A", "ADR Decimal Separator", "0;0;1", 9, false)][ValidValue(",", "Decimal comma", ADRPROFSET.DecimalSeperators.DecimalComma)][ValidValue(".", "Decimal point", ADRPROFSET.DecimalSeperators.DecimalPoint)][ValidValue("A", "Auto", ADRPROFSET.DecimalSeperators.Auto)]
        public ValueColumn<ADRPROFSET.DecimalSeperators> DecimalSeperator
        {
            get
            {
                return this.decimalSeperator;
            }
            set
            {
                this.UpdateColumn<ADRPROFSET.DecimalSeperators>(ref this.decimalSeperator, value);
            }
        }

        /// <summary>
        /// The four default item columns come as code and name pairs: codes are NVarChar(50), names
        /// NVarChar(100), and none of them has a default.
        /// </summary>
        [ColumnAttribute("U_DfltPrchsItmCde", false, true, Odbc.OdbcType.NVarChar, 50, false, null, "ADR Default Purchase Item code", "0;0;50", 12, false)]
        public ValueColumn<string> DfltPrchsItmCde
        {
            get
            {
                return this.dfltPrchsItmCde;
            }
            set
            {
                this.UpdateColumn<string>(ref this.dfltPrchsItmCde, value);
            }
        }

        [ColumnAttribute("U_DfltPrchsItmNme", false, true, Odbc.OdbcType.NVarChar, 100, false, null, "ADR Default Purchase Item name", "0;0;100", 13, false)]
        public ValueColumn<string> DfltPrchsItmNme
        {
            get
            {
                return this.dfltPrchsItmNme;
            }
            set
            {
                this.UpdateColumn<string>(ref this.dfltPrchsItmNme, value);
            }
        }

        [ColumnAttribute("U_DfltSalesItmCde", false, true, Odbc.OdbcType.NVarChar, 50, false, null, "ADR Default Sales Item code", "0;0;50", 14, false)]
        public ValueColumn<string> DfltSalesItmCde
        {
            get
            {
                return this.dfltSalesItmCde;
            }
            set
            {
                this.UpdateColumn<string>(ref this.dfltSalesItmCde, value);
            }
        }

        [ColumnAttribute("U_DfltSalesItmNme", false, true, Odbc.OdbcType.NVarChar, 100, false, null, "ADR Default Sales Item name", "0;0;100", 15, false)]
        public ValueColumn<string> DfltSalesItmNme
        {
            get
            {
                return this.dfltSalesItmNme;
            }
            set
            {
                this.UpdateColumn<string>(ref this.dfltSalesItmNme, value);
            }
        }

        [ColumnAttribute("U_DfltWhs", false, true, Odbc.OdbcType.NVarChar, 50, false, null, "Default Warehouse", "0;0;50", 28, false)]
        public ValueColumn<string> DfltWhs
        {
            get
            {
                return this.dfltWhs;
            }
            set
            {
                this.UpdateColumn<string>(ref this.dfltWhs, value);
            }
        }

        [ColumnAttribute("U_Process", false, false, Odbc.OdbcType.Char, 1, false, "D", "ADR Process", "0;0;1", 5, false)][ValidValue("A", "Book always", ADRPROFSET.Processes.BookAlways)][ValidValue("D", "Draft", ADRPROFSET.Processes.Draft)][ValidValue("I", "Book directly with no issues", ADRPROFSET.Processes.BookDirectlyWithNoIssues)][ValidValue("S", "Special", ADRPROFSET.Processes.Special)]
        public ValueColumn<ADRPROFSET.Processes> Process
        {
            get
            {
                return this.process;
            }
            set
            {
                this.UpdateColumn<ADRPROFSET.Processes>(ref this.process, value);
            }
        }

        /// <summary>
        /// Five codes map onto ReferenceFields: G (the default) to Default, L to CustomLineField, N
        /// to DocNo, R to VendorRefNo and U to UserDefinedField.
        /// </summary>
        [ColumnAttribute("U_ReferenceField", false, false, Odbc.OdbcType.Char, 1, false, "G", "ADR Reference field in Base", "0;0;1", 8, false)][ValidValue("G", "Default", ADRPROFSET.ReferenceFields.Default)][ValidValue("L", "Custom Line Field", ADRPROFSET.ReferenceFields.CustomLineField)][ValidValue("N", "Doc. No.", ADRPROFSET.ReferenceFields.DocNo)][ValidValue("R", "Vendor Ref. No.", ADRPROFSET.ReferenceFields.VendorRefNo)][ValidValue("U", "User defined Field.", ADRPROFSET.ReferenceFields.UserDefinedField)]
        public ValueColumn<ADRPROFSET.ReferenceFields> ReferenceField
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.UpdateColumn<ADRPROFSET.ReferenceFields>(ref this.referenceField, value);
            }
        }

        /// <summary>
        /// Stored as N by default and marked YesNo, the same shape as AsDefault.
        /// </summary>
        [ColumnAttribute("U_RequireBaseDoc", false, false, Odbc.OdbcType.Char, 1, false, "N", "ADR Base doc. required", "0;0;1", 6, false)][YesNo]
        public ValueColumn<bool> RequireBaseDoc
        {
            get
            {
                return this.requireBaseDoc;
            }
            set
            {
                this.UpdateColumn<bool>(ref this.requireBaseDoc, value);
            }
        }

        /// <summary>
        /// The three SapFreight columns share one shape: NVarChar(50), default -1, and consecutive
        /// attribute numbers 19, 20 and 21.
        /// </summary>
        [ColumnAttribute("U_SapFreight1", false, false, Odbc.OdbcType.NVarChar, 50, false, "-1", "Sap Freight for Adr Freight 1", "0;0;50", 19, false)]
        public ValueColumn<string> SapFreight1
        {
            get
            {
                return this.sapFreight1;
            }
            set
            {
                this.UpdateColumn<string>(ref this.sapFreight1, value);
            }
        }

        [ColumnAttribute("U_SapFreight2", false, false, Odbc.OdbcType.NVarChar, 50, false, "-1", "Sap Freight for Adr Freight 2", "0;0;50", 20, false)]
        public ValueColumn<string> SapFreight2
        {
            get
            {
                return this.sapFreight2;
            }
            set
            {
                this.UpdateColumn<string>(ref this.sapFreight2, value);
            }
        }

        [ColumnAttribute("U_SapFreight3", false, false, Odbc.OdbcType.NVarChar, 50, false, "-1", "Sap Freight for Adr Freight 3", "0;0;50", 21, false)]
        public ValueColumn<string> SapFreight3
        {
            get
            {
                return this.sapFreight3;
            }
            set
            {
                this.UpdateColumn<string>(ref this.sapFreight3, value);
            }
        }

        /// <summary>
        /// At 254 characters this is the widest text column in the class.
        /// </summary>
        [ColumnAttribute("U_SearchTerm", false, true, Odbc.OdbcType.NVarChar, 254, false, null, "ADR Search Term", "0;0;254", 18, false)]
        public ValueColumn<string> SearchTerm
        {
            get
            {
                return this.searchTerm;
            }
            set
            {
                this.UpdateColumn<string>(ref this.searchTerm, value);
            }
        }

        /// <summary>
        /// Up to 200 characters and, like ServiceDescription, without a default.
        /// </summary>
        [ColumnAttribute("U_ServiceAccount", false, true, Odbc.OdbcType.NVarChar, 200, false, null, "ADR Servic Account", "0;0;200", 16, false)]
        public ValueColumn<string> ServiceAccount
        {
            get
            {
                return this.serviceAccount;
            }
            set
            {
                this.UpdateColumn<string>(ref this.serviceAccount, value);
            }
        }

        [ColumnAttribute("U_ServiceDescription", false, true, Odbc.OdbcType.NVarChar, 100, false, null, "ADR Service Description", "0;0;100", 17, false)]
        public ValueColumn<string> ServiceDescription
        {
            get
            {
                return this.serviceDescription;
            }
            set
            {
                this.UpdateColumn<string>(ref this.serviceDescription, value);
            }
        }

        /// <summary>
        /// The default N pairs with SinglePriceCalcs.None; C and T pair with Charges and Total.
        /// </summary>
        [ColumnAttribute("U_SinglePriceCalc", false, false, Odbc.OdbcType.Char, 1, false, "N", "Single price calculation", "0;0;1", 11, false)][ValidValue("C", "Charges", ADRPROFSET.SinglePriceCalcs.Charges)][ValidValue("N", "None", ADRPROFSET.SinglePriceCalcs.None)][ValidValue("T", "Total", ADRPROFSET.SinglePriceCalcs.Total)]
        public ValueColumn<ADRPROFSET.SinglePriceCalcs> SinglePriceCalc
        {
            get
            {
                return this.singlePriceCalc;
            }
            set
            {
                this.UpdateColumn<ADRPROFSET.SinglePriceCalcs>(ref this.singlePriceCalc, value);
            }
        }

        /// <summary>
        /// The two owner columns differ in kind: this one is text up to 128 characters,
        /// UserGrpOwner an integer; neither has a default.
        /// </summary>
        [ColumnAttribute("U_UserCodeOwner", false, true, Odbc.OdbcType.NVarChar, 128, false, null, "User Code Owner", "0;0;128", 23, false)]
        public ValueColumn<string> UserCodeOwner
        {
            get
            {
                return this.userCodeOwner;
            }
            set
            {
                this.UpdateColumn<string>(ref this.userCodeOwner, value);
            }
        }

        /// <summary>
        /// Its format 2;0;10 is the only one here whose first part is not 0, matching the only Int
        /// column.
        /// </summary>
        [ColumnAttribute("U_UserGrpOwner", false, true, Odbc.OdbcType.Int, 4, false, null, "User Group Owner", "2;0;10", 24, false)]
        public ValueColumn<int> UserGrpOwner
        {
            get
            {
                return this.userGrpOwner;
            }
            set
            {
                this.UpdateColumn<int>(ref this.userGrpOwner, value);
            }
        }
        #endregion

        /// <summary>
        /// Binds each field to its Column metadata before any value is loaded; UpdateColumnValues,
        /// GetColumnValues and the key methods all work on the fields this binding sets up.
        /// </summary>
        public ADRPROFSETRow()
        {
            // The lookup is keyed by property name, not database column name, so the key here is
            // S_Code rather than Code; renaming a property means changing its key in this list.
            var propertyColumns = GetPropertyColumns();
            this.SetColumn<string>(ref this.s_Code, propertyColumns["S_Code"]);
            // Name gets its own column binding even though its value follows Code.
            this.SetColumn<string>(ref this.s_Name, propertyColumns["S_Name"]);
            this.SetColumn<string>(ref this.adrPackageCode, propertyColumns["AdrPackageCode"]);
            this.SetColumn<string>(ref this.adrProfileCode, propertyColumns["AdrProfileCode"]);
            this.SetColumn<ADRPROFSET.AmountInGrossNets>(ref this.amountInGrossNet, propertyColumns["AmountInGrossNet"]);
            this.SetColumn<bool>(ref this.asDefault, propertyColumns["AsDefault"]);
            this.SetColumn<ADRPROFSET.BaseCorrects>(ref this.baseCorrect, propertyColumns["BaseCorrect"]);
            this.SetColumn<ADRPROFSET.BseSrchTyps>(ref this.bseSrchTyp, propertyColumns["BseSrchTyp"]);
            this.SetColumn<string>(ref this.calcFacPrc, propertyColumns["CalcFacPrc"]);
            this.SetColumn<string>(ref this.calcFacQty, propertyColumns["CalcFacQty"]);
            this.SetColumn<string>(ref this.cardCode, propertyColumns["CardCode"]);
            this.SetColumn<string>(ref this.cstmBaseRef, propertyColumns["CstmBaseRef"]);
            this.SetColumn<ADRPROFSET.DecimalSeperators>(ref this.decimalSeperator, propertyColumns["DecimalSeperator"]);
            this.SetColumn<string>(ref this.dfltPrchsItmCde, propertyColumns["DfltPrchsItmCde"]);
            this.SetColumn<string>(ref this.dfltPrchsItmNme, propertyColumns["DfltPrchsItmNme"]);
            this.SetColumn<string>(ref this.dfltSalesItmCde, propertyColumns["DfltSalesItmCde"]);
            this.SetColumn<string>(ref this.dfltSalesItmNme, propertyColumns["DfltSalesItmNme"]);
            this.SetColumn<string>(ref this.dfltWhs, propertyColumns["DfltWhs"]);
            this.SetColumn<ADRPROFSET.Processes>(ref this.process, propertyColumns["Process"]);
            this.SetColumn<ADRPROFSET.ReferenceFields>(ref this.referenceField, propertyColumns["ReferenceField"]);
            this.SetColumn<bool>(ref this.requireBaseDoc, propertyColumns["RequireBaseDoc"]);
            this.SetColumn<string>(ref this.sapFreight1, propertyColumns["SapFreight1"]);
            this.SetColumn<string>(ref this.sapFreight2, propertyColumns["SapFreight2"]);
            this.SetColumn<string>(ref this.sapFreight3, propertyColumns["SapFreight3"]);
            this.SetColumn<string>(ref this.searchTerm, propertyColumns["SearchTerm"]);
            this.SetColumn<string>(ref this.serviceAccount, propertyColumns["ServiceAccount"]);
            this.SetColumn<string>(ref this.serviceDescription, propertyColumns["ServiceDescription"]);
            this.SetColumn<ADRPROFSET.SinglePriceCalcs>(ref this.singlePriceCalc, propertyColumns["SinglePriceCalc"]);
            this.SetColumn<string>(ref this.userCodeOwner, propertyColumns["UserCodeOwner"]);
            this.SetColumn<int>(ref this.userGrpOwner, propertyColumns["UserGrpOwner"]);
        }

        /// <summary>
        /// Copies values from the dictionary into each field in turn, forwarding valuesAreDbValues
        /// unchanged to every call so one flag describes the whole dictionary. The field order
        /// matches the constructor and GetColumnValues, and a new column needs a line in all three.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Code and Name are loaded separately here, and this method itself does nothing to
            // make them equal when the dictionary holds different values for them.
            this.UpdateColumnFromValues<string>(ref this.s_Code, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.s_Name, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.adrPackageCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.adrProfileCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues<ADRPROFSET.AmountInGrossNets>(ref this.amountInGrossNet, values, valuesAreDbValues);
            this.UpdateColumnFromValues<bool>(ref this.asDefault, values, valuesAreDbValues);
            this.UpdateColumnFromValues<ADRPROFSET.BaseCorrects>(ref this.baseCorrect, values, valuesAreDbValues);
            this.UpdateColumnFromValues<ADRPROFSET.BseSrchTyps>(ref this.bseSrchTyp, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.calcFacPrc, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.calcFacQty, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.cardCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.cstmBaseRef, values, valuesAreDbValues);
            this.UpdateColumnFromValues<ADRPROFSET.DecimalSeperators>(ref this.decimalSeperator, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.dfltPrchsItmCde, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.dfltPrchsItmNme, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.dfltSalesItmCde, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.dfltSalesItmNme, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.dfltWhs, values, valuesAreDbValues);
            this.UpdateColumnFromValues<ADRPROFSET.Processes>(ref this.process, values, valuesAreDbValues);
            this.UpdateColumnFromValues<ADRPROFSET.ReferenceFields>(ref this.referenceField, values, valuesAreDbValues);
            this.UpdateColumnFromValues<bool>(ref this.requireBaseDoc, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.sapFreight1, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.sapFreight2, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.sapFreight3, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.searchTerm, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.serviceAccount, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.serviceDescription, values, valuesAreDbValues);
            this.UpdateColumnFromValues<ADRPROFSET.SinglePriceCalcs>(ref this.singlePriceCalc, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this.userCodeOwner, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this.userGrpOwner, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, adding one entry per field through
        /// AddColumnToDictionary; the caller's valuesAreDbValues flag is passed to every call, so
        /// it chooses which form of the values comes back.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // The tuple element names Column and Value differ in case from the return type's
            // column and value; C# tuple names do not affect conversion, so this dictionary is
            // returned as it is.
            var dict = new Dictionary<string, (Column Column, object Value)>();
            this.AddColumnToDictionary<string>(ref this.s_Code, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.s_Name, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.adrPackageCode, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.adrProfileCode, dict, valuesAreDbValues);
            this.AddColumnToDictionary<ADRPROFSET.AmountInGrossNets>(ref this.amountInGrossNet, dict, valuesAreDbValues);
            this.AddColumnToDictionary<bool>(ref this.asDefault, dict, valuesAreDbValues);
            this.AddColumnToDictionary<ADRPROFSET.BaseCorrects>(ref this.baseCorrect, dict, valuesAreDbValues);
            this.AddColumnToDictionary<ADRPROFSET.BseSrchTyps>(ref this.bseSrchTyp, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.calcFacPrc, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.calcFacQty, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.cardCode, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.cstmBaseRef, dict, valuesAreDbValues);
            this.AddColumnToDictionary<ADRPROFSET.DecimalSeperators>(ref this.decimalSeperator, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.dfltPrchsItmCde, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.dfltPrchsItmNme, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.dfltSalesItmCde, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.dfltSalesItmNme, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.dfltWhs, dict, valuesAreDbValues);
            this.AddColumnToDictionary<ADRPROFSET.Processes>(ref this.process, dict, valuesAreDbValues);
            this.AddColumnToDictionary<ADRPROFSET.ReferenceFields>(ref this.referenceField, dict, valuesAreDbValues);
            this.AddColumnToDictionary<bool>(ref this.requireBaseDoc, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.sapFreight1, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.sapFreight2, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.sapFreight3, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.searchTerm, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.serviceAccount, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.serviceDescription, dict, valuesAreDbValues);
            this.AddColumnToDictionary<ADRPROFSET.SinglePriceCalcs>(ref this.singlePriceCalc, dict, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this.userCodeOwner, dict, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this.userGrpOwner, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// Passes this row to the generic Clone helper, typed so callers receive an ADRPROFSETRow
        /// without a cast.
        /// </summary>
        public ADRPROFSETRow Clone()
        {
            return Clone<ADRPROFSETRow>(this);
        }

        /// <summary>
        /// A one-element array naming the Code column; its length has to agree with
        /// GetPrimaryKeyCount and with the single key SetPrimaryKeys accepts.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                ADRPROFSET.S_Code,
            };
        }

        /// <summary>
        /// Returns the current Code value in the same position where GetPrimaryKeyColumns lists the
        /// column, so the two arrays pair up by index.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                this.s_Code.Value,
            };
        }

        /// <summary>
        /// Accepts exactly one key and writes it to both Code and Name, the same pairing the S_Code
        /// setter keeps. For example, SetPrimaryKeys("P01") sets Code and Name to P01, while
        /// SetPrimaryKeys() or SetPrimaryKeys("A", "B") return the failure Invalid set of keys
        /// before touching any field.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array and any count other than one both produce a failure result instead of
            // an exception.
            if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
            try
            {
                this.UpdateColumn<string>(ref this.s_Code, keys[0]);
                this.UpdateColumn<string>(ref this.s_Name, keys[0]);
            }
            catch(Exception exc)
            {
                // An exception from either update is turned into a failure result, so callers
                // check the returned Result rather than catching.
                return exc.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Fixed at one, matching the single Code entry from GetPrimaryKeyColumns and
        /// GetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        /// <summary>
        /// Constant true for this table, consistent with the S_Code setter and SetPrimaryKeys
        /// copying Code into Name and with the S_Name setter throwing.
        /// </summary>
        public bool UsesCodeAsName()
        {
            return true;
        }
    }
}
