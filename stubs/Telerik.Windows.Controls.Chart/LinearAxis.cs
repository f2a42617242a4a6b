// Stands in for Telerik.Windows.Controls.ChartView.LinearAxis (Telerik UI for WPF ChartView, not
// served): a numerical axis. The stand-in chart plots no data, so it computes no actual range and
// never raises ActualRangeChanged.
using System.Windows;

namespace Telerik.Windows.Controls.ChartView;

public class LinearAxis : CartesianAxis
{
    public static readonly DependencyProperty MajorStepProperty = DependencyProperty.Register(nameof(MajorStep), typeof(double), typeof(LinearAxis), new PropertyMetadata(0d));

    /// <summary>
    /// Distance between two major ticks; 0 lets the axis choose.
    /// </summary>
    public double MajorStep
    {
        get => (double)GetValue(MajorStepProperty);
        set => SetValue(MajorStepProperty, value);
    }

    /// <summary>
    /// Raised when the range the axis shows changes.
    /// </summary>
    public event EventHandler<NumericalRangeChangedEventArgs>? ActualRangeChanged;
}
