// Stands in for Telerik.Windows.Controls.GridView.ColumnGroupDescriptor (Telerik UI for WPF, not
// served): groups a RadGridView's rows by one of its columns.
namespace Telerik.Windows.Controls.GridView;

public class ColumnGroupDescriptor
{
    public GridViewDataColumn? Column { get; set; }
}
