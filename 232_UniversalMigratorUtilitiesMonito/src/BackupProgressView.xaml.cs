/*
 * Code-behind for a progress view. It passes start, stop and count samples straight to its
 * BackupProgressModel. When a linear axis changes its visible range, it resets the major step to a
 * 1, 2 or 5 times a power of ten. A command copies a table row's query text to the clipboard.
 */
using Framework.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Telerik.Charting;                    // ValueRange<>
using Telerik.Windows.Controls.ChartView;  // NumericalAxis, LinearAxis

using UniversalMigrator.Utilities.Monitor.BackupProgress.Agents;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

internal partial class BackupProgressView : UserControl
{
    public BackupProgressModel Model { get; } = new();

    public BackupProgressView() => this.InitializeComponent();

    public void Reset() => this.Model.Start();

    public void Stop() => this.Model.Stop();

    public void AddCounts(DateTimeOffset Now, IReadOnlyDictionary<Type, Int64> Counts) => this.Model.AddCounts(Now, Counts);

    private void IncreaseAxis_ActualRangeChanged(Object sender, NumericalRangeChangedEventArgs e)
    {
        if (sender is not LinearAxis Axis)
        {
            return;
        }

        // Example: a range of 0 to 37 gives span 37, rough step 9.25, magnitude 1 and normalized
        // 9.25, which rounds up to a step of 10.
        var Step = WholeNumberStep(e.NewRange.Maximum - e.NewRange.Minimum);

        // The step is assigned only when it differs, so an unchanged range leaves the property
        // untouched.
        if (Axis.MajorStep != Step)
        {
            Axis.MajorStep = Step;
        }
    }

    private static Double WholeNumberStep(Double Span)
    {
        // Spans that are not finite, or that are 1 or less, fall back to a step of 1 so ticks
        // never land on fractions.
        if (Double.IsNaN(Span) || Double.IsInfinity(Span) || Span <= 1)
        {
            return 1;
        }

        // The span is divided by four to aim for about four intervals. Below 1 that would give
        // fractional ticks, so 1 is used.
        var RoughStep = Span / 4.0;
        if (RoughStep < 1)
        {
            return 1;
        }

        // Snap to 1, 2, or 5 (times a power of ten) so tick labels read as "nice" whole numbers.
        var Magnitude = Math.Pow(10, Math.Floor(Math.Log10(RoughStep)));
        var Normalized = RoughStep / Magnitude;
        // Example: span 300 gives rough 75, magnitude 10 and normalized 7.5, which becomes 10 for
        // a step of 100.
        var Nice = Normalized <= 1 ? 1 : Normalized <= 2 ? 2 : Normalized <= 5 ? 5 : 10;
        return Nice * Magnitude;
    }

    public static RoutedCommand CopyItemText { get; } = new();

    private void Table_Query_Copy_Executed(Object sender, ExecutedRoutedEventArgs e)
    {
        // The event is marked handled even when the parameter is not a TableModel, so the copy
        // command goes no further.
        e.Handled = true;
        if (e.Parameter is TableModel Model)
        {
            SafeClipboard.Instance.SetIfNotBlank(Model.Table_Query_Select);
        }
    }
}
