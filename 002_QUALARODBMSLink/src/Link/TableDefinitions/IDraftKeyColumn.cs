/*
 * Exposes an integer draft-key column's name, plus a typed getter and setter.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;



public interface IDraftKeyColumn
{
    string GetDraftKeyColumn();

    int GetDraftKey();

    void SetDraftKey(int draftKey);
}
