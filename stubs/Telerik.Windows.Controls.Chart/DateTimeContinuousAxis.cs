// Stands in for Telerik.Windows.Controls.ChartView.DateTimeContinuousAxis (Telerik UI for WPF
// ChartView, not served): a continuous date/time axis.
namespace Telerik.Windows.Controls.ChartView;

public class DateTimeContinuousAxis : CartesianAxis
{
}
