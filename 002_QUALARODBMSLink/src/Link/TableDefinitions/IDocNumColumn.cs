/*
 * Exposes a document-number column's name, with its value held as a string.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IDocNumColumn
{
    string GetDocNumColumn();

    string GetDocNum();

    void SetDocNum(string docNum);
}
