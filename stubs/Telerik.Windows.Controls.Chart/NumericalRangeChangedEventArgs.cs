// Stands in for Telerik.Windows.Controls.ChartView.NumericalRangeChangedEventArgs (Telerik UI for WPF
// ChartView, not served).
using Telerik.Charting;

namespace Telerik.Windows.Controls.ChartView;

public class NumericalRangeChangedEventArgs : EventArgs
{
    public NumericalRangeChangedEventArgs(ValueRange<double> NewRange)
    {
        this.NewRange = NewRange;
    }

    /// <summary>
    /// The range the axis shows now.
    /// </summary>
    public ValueRange<double> NewRange { get; }
}
