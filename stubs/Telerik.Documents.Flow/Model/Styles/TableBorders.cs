// Stand-in for Telerik.Documents.Flow.Model.Styles.TableBorders (Telerik Document Processing, not
// served): one border for all sides and the inside lines. The stand-in model holds no tables.
namespace Telerik.Documents.Flow.Model.Styles;

public class TableBorders
{
    public TableBorders(Border All)
    {
        this.All = All;
    }

    internal Border All { get; }
}
