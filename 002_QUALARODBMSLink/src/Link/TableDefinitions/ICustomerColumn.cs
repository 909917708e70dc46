/*
 * Exposes a string customer column's name, plus a typed getter and setter.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface ICustomerColumn
{
    string GetCustomerColumn();

    string GetCustomer();

    void SetCustomer(string customer);
}
