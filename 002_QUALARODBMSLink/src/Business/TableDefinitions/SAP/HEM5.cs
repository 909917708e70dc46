using System;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class HEM5:TableDefinitionBase
	{
		/// <summary>
		/// Table Name as declared in the database
		/// </summary>
		public const string TableName = "HEM5";
		/// <summary>
		/// (User Branch Autherization)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Branch</friendlyName>
		/// <alias>Branch</alias>
		public const string Branch = "Branch";
		/// <summary>
		/// (User Company Autherization)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Cmpny</friendlyName>
		/// <alias>Cmpny</alias>
		public const string Cmpny = "Cmpny";
		/// <summary>
		/// (User Department Authorization)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Dept</friendlyName>
		/// <alias>Dept</alias>
		public const string Dept = "Dept";
		/// <summary>
		/// (table pk: employeeid)
		/// </summary>
		/// <unit>Number</unit>
		/// <length>4</length>
		/// <nullable>false</nullable>
		/// <key>true</key>
		/// <exists>True</exists>
		/// <monitor>False</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>EmployeeID</friendlyName>
		/// <alias>empID</alias>
		/// <combos>50 - Employees</combos>
		/// <queries>238 - Active Employees For Service Calls, 158 - ATA_CERT_DATA</queries>
		public const string EmpID = "empID";
		/// <summary>
		/// (User Authorization on Manager documents)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Manager</friendlyName>
		/// <alias>Manager</alias>
		public const string Manager = "Manager";
		/// <summary>
		/// (Object Type (Formerly OBJCODE))
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>20</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Object</friendlyName>
		/// <alias>Object</alias>
		public const string Object = "Object";
		/// <summary>
		/// (User authorization on Peer documents)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Peer</friendlyName>
		/// <alias>Peer</alias>
		public const string Peer = "Peer";
		/// <summary>
		/// (User Authorization on Subordinate Documents)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Subord</friendlyName>
		/// <alias>Subord</alias>
		public const string Subord = "Subord";
		/// <summary>
		/// (User Group Authorization)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Team</friendlyName>
		/// <alias>Team</alias>
		public const string Team = "Team";

		public enum Branchs
		{
			Full, None, ReadOnly, UndefinedType
		}
		public enum Cmpnys
		{
			Full, None, ReadOnly, UndefinedType
		}
		public enum Depts
		{
			Full, None, ReadOnly, UndefinedType
		}
		public enum Managers
		{
			Full, None, ReadOnly, UndefinedType
		}
		public enum Peers
		{
			Full, None, ReadOnly, UndefinedType
		}
		public enum Subords
		{
			Full, None, ReadOnly, UndefinedType
		}
		public enum Teams
		{
			Full, None, ReadOnly, UndefinedType
		}
	}
}
