// Stands in for Telerik.Windows.Controls.DataBars.BrushCollection (Telerik UI for WPF DataBars, not
// served): the brushes that colour a stacked data bar's segments, in order.
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Telerik.Windows.Controls.DataBars;

public class BrushCollection : ObservableCollection<Brush>
{
}
