/*
 * Declares the typed system columns of a master-data row, which carries both a text Code and an
 * integer DocEntry. UsesDocEntryAsCode lets each implementer report how those two columns relate.
 */
using System;

namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IMasterData
{
    ValueColumn<string> S_Canceled { get; set; }
    ValueColumn<string> S_Code { get; set; }
    ValueColumn<DateTime> S_CreateDate { get; set; }
    ValueColumn<short> S_CreateTime { get; set; }
    ValueColumn<string> S_DataSource { get; set; }
    ValueColumn<int> S_DocEntry { get; set; }
    ValueColumn<int> S_LogInst { get; set; }
    ValueColumn<string> S_Name { get; set; }
    ValueColumn<string> S_Object { get; set; }
    ValueColumn<string> S_Transfered { get; set; }
    ValueColumn<DateTime> S_UpdateDate { get; set; }
    ValueColumn<short> S_UpdateTime { get; set; }
    ValueColumn<int> S_UserSign { get; set; }

    bool UsesDocEntryAsCode();
}
