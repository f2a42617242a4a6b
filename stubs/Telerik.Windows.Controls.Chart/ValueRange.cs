// Stands in for Telerik.Charting.ValueRange<T> (Telerik UI for WPF ChartView, not served).
namespace Telerik.Charting;

/// <summary>
/// A closed range of values, e.g. the range an axis shows.
/// </summary>
public readonly struct ValueRange<T> where T : IComparable<T>
{
    public ValueRange(T Minimum, T Maximum)
    {
        this.Minimum = Minimum;
        this.Maximum = Maximum;
    }

    public T Minimum { get; }

    public T Maximum { get; }
}
