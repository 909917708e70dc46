/*
 * Exposes an update-time column's name, with an int getter and setter.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;



public interface IUpdateTimeColumn
{
    string GetUpdateTimeColumn();

    int GetUpdateTime();

    void SetUpdateTime(int updateTime);
}
