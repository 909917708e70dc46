/*
 * Declares Code and Name columns and a flag for using Code as Name.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface INoObject
{
    ValueColumn<string> S_Code { get; set; }
    ValueColumn<string> S_Name { get; set; }

    bool UsesCodeAsName();
}
