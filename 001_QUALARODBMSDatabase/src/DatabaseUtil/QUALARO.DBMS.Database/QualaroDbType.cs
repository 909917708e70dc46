/*
 * Names two database kinds with explicit, non-consecutive values 1 and 4.
 */
namespace QUALARO.DBMS.Database
{
    public enum QualaroDbType
    {
        Mssql = 1,
        Hana = 4
    }
}
