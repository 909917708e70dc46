/*
 * Server products with versions; a default value reads as Unknown (0), HANA uses 1–2, MSSQL 1000
 * upward.
 */
namespace QUALARO.DBMS.Database
{
    public enum ServerType
    {
        Unknown = 0,
        HANA = 1,
        HANA2 = 2,
        MSSQL2008 = 1000,
        MSSQL2012 = 1001,
        MSSQL2014 = 1002,
        MSSQL2016 = 1003,
        MSSQL2017 = 1004,
        MSSQL2019 = 1005
    }
}
