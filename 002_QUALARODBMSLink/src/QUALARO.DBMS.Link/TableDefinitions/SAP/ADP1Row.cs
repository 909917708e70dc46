namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using QUALARO.DBMS.Database;
	using QUALARO.Globals.Utility;

	/// <summary>
	/// Definition of ADP1 (Object Settings - History)
	///
	/// This is the row class for the ADP1.
	/// </summary>
	[TableAttribute("ADP1", "Object Settings - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class ADP1Row : ADP1
	{
		private ValueColumn<String> _emailBody;
		private ValueColumn<String> _emailSbj;
		private ValueColumn<String> _objType;
		private ValueColumn<String> _printId;
        private ValueColumn<String> _qualaRo_EMAILBCC;
        private ValueColumn<String> _qualaRo_EMAILGRP;
        private ValueColumn<String> _qualaRo_TOQUERY;
		
		/// <summary>
		/// E-Mail Body
		/// </summary>
		[ColumnAttribute("EmailBody", false, true ,(OdbcType)12, 1073741823, true , null, "E-Mail Body", null, 48, false)]
		public ValueColumn<String> EmailBody
		{
			set { UpdateColumn(ref _emailBody, value); }
			get { return _emailBody; }
		}
		
		/// <summary>
		/// E-Mail Subject
		/// </summary>
		[ColumnAttribute("EmailSbj", false, true ,(OdbcType)13, 254, true , null, "E-Mail Subject", null, 47, false)]
		public ValueColumn<String> EmailSbj
		{
			set { UpdateColumn(ref _emailSbj, value); }
			get { return _emailSbj; }
		}
		
		/// <summary>
		/// This column is part of the primary key.
		/// Object Type
		/// </summary>
		[ColumnAttribute("ObjType", true, false,(OdbcType)13, 20, true, null, "Object Type", null, 1, true)]
		public ValueColumn<String> ObjType
		{
			set { UpdateColumn(ref _objType, value); }
			get { return _objType; }
		}
		
		/// <summary>
		/// This column is part of the primary key.
		/// Print No.
		/// </summary>
		[ColumnAttribute("PrintId", true, false,(OdbcType)13, 4, true, null, "Print No.", null, 0, false)]
		public ValueColumn<String> PrintId
		{
			set { UpdateColumn(ref _printId, value); }
			get { return _printId; }
		}
		
		/// <summary>
		/// Email BCC
		/// </summary>
		[ColumnAttribute("U_QUALARO_EMAILBCC", false, true ,(OdbcType)13, 254, false, null, "Email BCC", "0;0;254", 60, false)]
		public ValueColumn<String> QUALARO_EMAILBCC
		{
			set { UpdateColumn(ref _qualaRo_EMAILBCC, value); }
			get { return _qualaRo_EMAILBCC; }
		}
		
		/// <summary>
		/// Email group
		/// </summary>
		[ColumnAttribute("U_QUALARO_EMAILGRP", false, true ,(OdbcType)13, 254, false, null, "Email group", "0;0;254", 59, false)]
		public ValueColumn<String> QUALARO_EMAILGRP
		{
			set { UpdateColumn(ref _qualaRo_EMAILGRP, value); }
			get { return _qualaRo_EMAILGRP; }
		}
		
		/// <summary>
		/// QUALARO Recipient Query
		/// </summary>
		[ColumnAttribute("U_QUALARO_TOQUERY", false, true ,(OdbcType)12, 0, false, null, "QUALARO Recipient Query", "1;0;0", 61, false)]
		public ValueColumn<String> QUALARO_TOQUERY
		{
			set { UpdateColumn(ref _qualaRo_TOQUERY, value); }
			get { return _qualaRo_TOQUERY; }
		}
		
		///<summary>
		/// Constructor
		///</summary>
		public ADP1Row() : base()
		{
			var propertyColumns = GetPropertyColumns();
			SetColumn(ref _emailBody, propertyColumns[ADP1.EmailBody]);
			SetColumn(ref _emailSbj, propertyColumns[ADP1.EmailSbj]);
			SetColumn(ref _objType, propertyColumns[ADP1.ObjType]);
			SetColumn(ref _printId, propertyColumns[ADP1.PrintId]);
			SetColumn(ref _qualaRo_EMAILBCC, propertyColumns["QUALARO_EMAILBCC"]);
			SetColumn(ref _qualaRo_EMAILGRP, propertyColumns["QUALARO_EMAILGRP"]);
			SetColumn(ref _qualaRo_TOQUERY, propertyColumns["QUALARO_TOQUERY"]);
		}
		
		/// <summary>
		/// Updates the column values based on the input
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<String, Object> values, Boolean valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _emailBody, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _emailSbj, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _printId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_EMAILBCC, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_EMAILGRP, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_TOQUERY, values, valuesAreDbValues);
		}
		
		///<summary>
		/// Gets all of the columns.
		///</summary>
		internal override Dictionary<String, (Column column, Object value)> GetColumnValues(Boolean valuesAreDbValues)
		{
			var ret = new Dictionary<String, (Column Column, Object Value)>();
			AddColumnToDictionary(ref _emailBody, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _emailSbj, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _objType, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _printId, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_EMAILBCC, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_EMAILGRP, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_TOQUERY, ret, valuesAreDbValues);
			return ret;
		}
		
		///<summary>
		/// Clones the row.
		///</summary>
		public ADP1Row Clone()
		{
			return Clone<ADP1Row>(this);
		}
		
		///<summary>
		/// Gets the primary key columns for this table.
		///</summary>
		public override String[] GetPrimaryKeyColumns()
		{
			return new String[] {ADP1.PrintId, ADP1.ObjType};
		}
		
		///<summary>
		/// Gets the primary keys' values for this table.
		///</summary>
		public override String[] GetPrimaryKeys()
		{
			return new String[] {_printId.Value, _objType.Value};
		}
		
		///<summary>
		/// Set's the primary keys for this table, based on the input collection.
		///</summary>
		public override Result SetPrimaryKeys(params String[] keys)
		{
			if (keys == null || keys.Length != 2)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _printId, keys[0], false);
				UpdateColumn(ref _objType, keys[1], false);
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}
		
		///<summary>
		/// Gets the number of primary keys for this table.
		///</summary>
		public override Int32 GetPrimaryKeyCount()
		{
			return 2;
		}
	}
}
