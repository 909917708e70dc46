/*
 * Declares the typed system columns of a document line row, such as DocEntry, LineId and VisOrder.
 */
namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IDocumentLines
{
    ValueColumn<int> S_DocEntry { get; set; }
    ValueColumn<int> S_LineId { get; set; }
    ValueColumn<int> S_LogInst { get; set; }
    ValueColumn<string> S_Object { get; set; }
    ValueColumn<int> S_VisOrder { get; set; }
}
