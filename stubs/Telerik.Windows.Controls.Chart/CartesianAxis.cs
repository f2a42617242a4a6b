// Stands in for Telerik.Windows.Controls.ChartView.CartesianAxis (Telerik UI for WPF ChartView, not
// served): the base of a cartesian chart's horizontal and vertical axes.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.ChartView;

public abstract class CartesianAxis : Control
{
}
