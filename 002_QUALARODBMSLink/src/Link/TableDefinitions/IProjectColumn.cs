/*
 * Exposes a string project column's name, plus a typed getter and setter.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IProjectColumn
{
    string GetProjectColumn();

    string GetProject();

    void SetProject(string project);
}
