/*
 * Exposes a string distribution column's name, plus a typed getter and setter.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IDistributionColumn
{
    string GetDistributionColumn();

    string GetDistribution();

    void SetDistribution(string distribution);
}
