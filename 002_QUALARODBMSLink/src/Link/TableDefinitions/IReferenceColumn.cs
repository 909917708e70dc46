/*
 * Declares a column lookup and a getter and setter for a string reference.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IReferenceColumn
{
    string GetReferenceColumn();

    string GetReference();

    void SetReference(string reference);
}
