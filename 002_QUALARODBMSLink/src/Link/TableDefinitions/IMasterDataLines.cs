/*
 * Declares the typed system columns of a master-data line row, plus an auto-increment flag.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IMasterDataLines
{
    ValueColumn<string> S_Code { get; set; }
    ValueColumn<int> S_LineId { get; set; }
    ValueColumn<int> S_LogInst { get; set; }
    ValueColumn<string> S_Object { get; set; }

    bool IsAutoIncrement();
}
