/*
 * Declares a column lookup and a getter and setter for a decimal VAT value.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;



public interface IVatColumn
{
    string GetVatColumn();

    decimal GetVat();

    void SetVat(decimal vat);
}
