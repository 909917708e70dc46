namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
  /// <summary>
  /// Logical structure of the table @QUALARO_ADCVALVALUES.
  /// </summary>
  public abstract class ADCVALVALUES : TableDefinitionBase
  {
    #region Table Name
    /// <summary>
    /// Name of the table in the database.
    /// </summary>
    public const string TableName = "@QUALARO_ADCVALVALUES";
    #endregion

    #region Column Names
    /// <summary>
    /// Canceled (char<1>)
    /// </summary>
    public const string S_Canceled = "Canceled";
    /// <summary>
    /// Code (char<50>)
    /// </summary>
    public const string S_Code = "Code";
    /// <summary>
    /// CreateDate (datetime<16>)
    /// </summary>
    public const string S_CreateDate = "CreateDate";
    /// <summary>
    /// CreateTime (smallint<2>)
    /// </summary>
    public const string S_CreateTime = "CreateTime";
    /// <summary>
    /// DataSource (char<1>)
    /// </summary>
    public const string S_DataSource = "DataSource";
    /// <summary>
    /// DocEntry (int<4>)
    /// </summary>
    public const string S_DocEntry = "DocEntry";
    /// <summary>
    /// LogInst (int<4>)
    /// </summary>
    public const string S_LogInst = "LogInst";
    /// <summary>
    /// Name (char<100>)
    /// </summary>
    public const string S_Name = "Name";
    /// <summary>
    /// Object (char<20>)
    /// </summary>
    public const string S_Object = "Object";
    /// <summary>
    /// Transfered (char<1>)
    /// </summary>
    public const string S_Transfered = "Transfered";
    /// <summary>
    /// Color (char<254>)
    /// </summary>
    public const string Color = "U_Color";
    /// <summary>
    /// ColumnUid (char<30>)
    /// </summary>
    public const string ColumnUid = "U_ColumnUid";
    /// <summary>
    /// Display Code (char<50>)
    /// </summary>
    public const string DisplayCode = "U_DisplayCode";
    /// <summary>
    /// FieldUid (char<30>)
    /// </summary>
    public const string FieldUid = "U_FieldUid";
    /// <summary>
    /// Is Active (char<1>)
    /// </summary>
    public const string IsActive = "U_IsActive";
    /// <summary>
    /// Is a Query from QUALARO (char<1>)
    /// </summary>
    public const string IsPreset = "U_IsPreset";
    /// <summary>
    /// Priority (int<10>)
    /// </summary>
    public const string Priority = "U_Priority";
    /// <summary>
    /// Query string (text<1073741823>)
    /// </summary>
    public const string Query = "U_Query";
    /// <summary>
    /// Comment (char<100>)
    /// </summary>
    public const string Remark = "U_Remark";
    /// <summary>
    /// Version of Query (char<254>)
    /// </summary>
    public const string Version = "U_Version";
    /// <summary>
    /// UpdateDate (datetime<16>)
    /// </summary>
    public const string S_UpdateDate = "UpdateDate";
    /// <summary>
    /// UpdateTime (smallint<2>)
    /// </summary>
    public const string S_UpdateTime = "UpdateTime";
    /// <summary>
    /// UserSign (int<4>)
    /// </summary>
    public const string S_UserSign = "UserSign";
    #endregion

    #region Helper columns
    /// <summary>
    /// S_Code
    /// </summary>
    public const string ErrorCode = S_Code;
    #endregion

    #region Construction
    /// <summary>
    /// Only derived types can construct this, since the class is abstract and the constructor
    /// protected; it just runs the parameterless TableDefinitionBase constructor. The table and
    /// column names above are constants, so callers read them through the type without any
    /// instance, and C# copies const values into each calling assembly, so renaming a column means
    /// rebuilding those assemblies too. ErrorCode is the same "Code" column as S_Code, so changing
    /// S_Code moves both.
    /// </summary>
    protected ADCVALVALUES() : base()
    {
    }
    #endregion
  }
}
