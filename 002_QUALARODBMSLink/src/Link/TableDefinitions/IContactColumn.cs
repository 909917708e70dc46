/*
 * Exposes an integer contact column's name, plus a typed getter and setter.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;



public interface IContactColumn
{
    string GetContactColumn();

    int GetContact();

    void SetContact(int contact);
}
