/*
 * Maps one row of the @QUALARO_MAILSETTINGS table, a Code-keyed record of mail server, sender and
 * method values, onto typed ValueColumn properties. As in MAILEDARCHIVESRow, the constructor binds
 * each backing field to its Column metadata by property name. UpdateColumnValues fills the fields
 * from a name-keyed dictionary, and GetColumnValues builds a new one from them. Code is the single
 * primary key and is handled as a string with no conversion, while Name is mapped as a column of
 * its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Column-name constants come from the abstract MAILSETTINGS base; its S_Code constant is what
	/// GetPrimaryKeyColumns returns.
	/// </summary>
	[Table( "@QUALARO_MAILSETTINGS", "QUALARO.DMS Mail Settings", true, true, true, true, true, Table.ModificationPermission.Full )]
	public class MAILSETTINGSRow : MAILSETTINGS, INoObject
	{
#pragma warning disable 1591 // disables warnings that basic properties are not documented.
		/// <summary>
		/// Code is the only column here with true as its second attribute argument, and it is the
		/// primary key. Because it is a string, keys pass through without numeric conversion.
		/// </summary>
		[Column( "Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0 )]
		public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code,value); } }
		[Column( "Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true )]
		public ValueColumn<string> S_Name { get { return _s_Name; } set { UpdateColumn(ref _s_Name,value); } }
		/// <summary>
		/// Exposed as bool over a one-character Char column whose default is "Y", and marked YesNo
		/// like the bool Smtp property in MAILEDARCHIVESRow.
		/// </summary>
		[Column( "U_QualaroMailSystem", false, false, OdbcType.Char, 1, false, "Y", "QualaroMailSystem", "0;0;1", 8 )]
		[YesNo]
		public ValueColumn<bool> QualaroMailSystem { get { return _qualaroMailSystem; } set { UpdateColumn(ref _qualaroMailSystem, value); } }
		[Column( "U_MailSenderAddr", false, true, OdbcType.NVarChar, 100, false, null, "MailSenderAddr", "0;0;100", 5 )]
		public ValueColumn<string> MailSenderAddr { get { return _mailSenderAddr; } set { UpdateColumn(ref _mailSenderAddr, value); } }
		[Column( "U_MailSenderName", false, true, OdbcType.NVarChar, 100, false, null, "MailSenderName", "0;0;100", 7 )]
		public ValueColumn<string> MailSenderName { get { return _mailSenderName; } set { UpdateColumn(ref _mailSenderName, value); } }
		[Column( "U_MailServerAddress", false, true, OdbcType.NVarChar, 100, false, null, "MailServerAddress", "0;0;100", 2 )]
		public ValueColumn<string> MailServerAddress { get { return _mailServerAddress; } set { UpdateColumn(ref _mailServerAddress, value); } }
		[Column( "U_MailServerPwd", false, true, OdbcType.NVarChar, 64, false, null, "MailServerPwd", "0;0;64", 4 )]
		public ValueColumn<string> MailServerPwd { get { return _mailServerPwd; } set { UpdateColumn(ref _mailServerPwd, value); } }
		[Column( "U_MailServerUser", false, true, OdbcType.NVarChar, 100, false, null, "MailServerUser", "0;0;100", 3 )]
		public ValueColumn<string> MailServerUser { get { return _mailServerUser; } set { UpdateColumn(ref _mailServerUser, value); } }
		[Column( "U_Method", false, true, OdbcType.Char, 1, false, null, "Method", "0;0;1", 6 )]
		public ValueColumn<string> Method { get { return _method; } set { UpdateColumn(ref _method, value); } }
		
		/// <summary>
		/// Backing fields shared by the properties, the constructor and both bulk methods. A field
		/// left out of any of these is unbound, not loaded or not returned at that step.
		/// </summary>
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;
		private ValueColumn<bool> _qualaroMailSystem;
		private ValueColumn<string> _mailSenderAddr;
		private ValueColumn<string> _mailSenderName;
		private ValueColumn<string> _mailServerAddress;
		private ValueColumn<string> _mailServerPwd;
		private ValueColumn<string> _mailServerUser;
		private ValueColumn<string> _method;

#pragma warning restore

		/// <summary>
		/// Binds each field to its Column by property name. A key that does not match a property
		/// name makes the indexer throw and construction fail.
		/// </summary>
		public MAILSETTINGSRow() : base()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn( ref _s_Code, propertyColumns[ "S_Code" ]);
			SetColumn( ref _s_Name, propertyColumns[ "S_Name" ]);
			SetColumn( ref _qualaroMailSystem, propertyColumns[ "QualaroMailSystem" ]);
			SetColumn( ref _mailSenderAddr, propertyColumns[ "MailSenderAddr" ]);
			SetColumn( ref _mailSenderName, propertyColumns[ "MailSenderName" ]);
			SetColumn( ref _mailServerAddress, propertyColumns[ "MailServerAddress" ]);
			SetColumn( ref _mailServerPwd, propertyColumns[ "MailServerPwd" ]);
			SetColumn( ref _mailServerUser, propertyColumns[ "MailServerUser" ]);
			SetColumn( ref _method, propertyColumns[ "Method" ]);
		}
		/// <summary>
		/// Loads each field from values, passing valuesAreDbValues through unchanged. A field left
		/// out of this list is not touched by this method.
		/// </summary>
		internal override void UpdateColumnValues( IDictionary<string, object > values, bool valuesAreDbValues )
		{
			UpdateColumnFromValues( ref _s_Code,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Name,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _qualaroMailSystem,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _mailSenderAddr,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _mailSenderName,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _mailServerAddress,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _mailServerPwd,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _mailServerUser,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _method,  values, valuesAreDbValues );
		}

		/// <summary>
		/// Returns a new dictionary on each call, with one entry per field pairing its Column with
		/// its value.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues )
		{
			Dictionary<string, (Column column, object value)> values = new Dictionary<string, (Column column, object value)>();
			AddColumnToDictionary(ref _s_Code, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Name, values, valuesAreDbValues );
			AddColumnToDictionary(ref _qualaroMailSystem, values, valuesAreDbValues );
			AddColumnToDictionary(ref _mailSenderAddr, values, valuesAreDbValues );
			AddColumnToDictionary(ref _mailSenderName, values, valuesAreDbValues );
			AddColumnToDictionary(ref _mailServerAddress, values, valuesAreDbValues );
			AddColumnToDictionary(ref _mailServerPwd, values, valuesAreDbValues );
			AddColumnToDictionary(ref _mailServerUser, values, valuesAreDbValues );
			AddColumnToDictionary(ref _method, values, valuesAreDbValues );
			return values;
		}
		public MAILSETTINGSRow Clone()
		{
			return Clone<MAILSETTINGSRow>(this);
		}
		public override string[] GetPrimaryKeyColumns()
		{
			return new string[] { MAILSETTINGS.S_Code };
		}
		/// <summary>
		/// Returns the stored Code string as is, unlike the int key of MAILEDARCHIVESRow, which
		/// needs ToString.
		/// </summary>
		public override string[] GetPrimaryKeys()
		{
			return new string[] { _s_Code.Value };
		}
		/// <summary>
		/// Same one-key rule as MAILEDARCHIVESRow: null or a count other than one fails at once,
		/// and an exception from UpdateColumn is returned as a failed Result instead of being
		/// thrown.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1 ) return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _s_Code, (object)keys[0], false);
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
		/// <summary>
		/// Returns false unconditionally; S_Name is mapped as its own column above.
		/// </summary>
		public bool UsesCodeAsName()
		{
			return false;
		}
	}

}
