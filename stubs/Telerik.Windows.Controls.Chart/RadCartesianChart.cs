// Stands in for Telerik.Windows.Controls.RadCartesianChart (Telerik UI for WPF ChartView, not served):
// a chart with a horizontal and a vertical axis; the stand-in draws nothing.
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Windows.Controls;

public class RadCartesianChart : Control
{
    public static readonly DependencyProperty HorizontalAxisProperty = DependencyProperty.Register(nameof(HorizontalAxis), typeof(CartesianAxis), typeof(RadCartesianChart));

    public static readonly DependencyProperty VerticalAxisProperty = DependencyProperty.Register(nameof(VerticalAxis), typeof(CartesianAxis), typeof(RadCartesianChart));

    public CartesianAxis? HorizontalAxis
    {
        get => (CartesianAxis?)GetValue(HorizontalAxisProperty);
        set => SetValue(HorizontalAxisProperty, value);
    }

    public CartesianAxis? VerticalAxis
    {
        get => (CartesianAxis?)GetValue(VerticalAxisProperty);
        set => SetValue(VerticalAxisProperty, value);
    }
}
