// Stands in for Telerik.Windows.Controls.GridViewDataColumn (Telerik UI for WPF, not served): a WPF
// text column whose cells show the member named by DataMemberBinding.
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls;

public class GridViewDataColumn : DataGridTextColumn
{
    /// <summary>
    /// The binding to the member the column shows.
    /// </summary>
    public Binding? DataMemberBinding
    {
        get => Binding as Binding;
        set => Binding = value;
    }
}
