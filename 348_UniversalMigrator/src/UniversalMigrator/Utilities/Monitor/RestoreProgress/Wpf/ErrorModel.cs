/*
 * Declares project-wide global usings, then defines one error entry for the restore-progress view.
 * Each ErrorModel pairs a table and reference code, fixed at construction, with its own
 * time-weighted average and shows both in its debugger display.
 */
global using global::System;
global using global::System.Collections.Generic;
global using global::System.ComponentModel;
global using global::System.IO;
global using global::System.Linq;
global using global::System.Runtime.InteropServices;
global using global::System.Text;
global using global::System.Threading.Tasks;
global using global::System.Timers;
global using global::System.Windows;
global using global::System.Windows.Controls;
global using global::System.Windows.Data;
global using global::System.Windows.Input;
global using global::System.Windows.Media;
global using global::Telerik.Windows.Controls;
global using global::Telerik.Windows.Controls.Navigation;
global using global::UniversalMigrator.Utilities.Monitor.Wpf;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

/// <summary>
/// PostSharp's aspect raises PropertyChanged for these properties, so WPF bindings refresh.
/// </summary>
[NotifyPropertyChanged]
public class ErrorModel : DisplayClass
{
    private TableModel table;

    private string referenceCode;

    /// <summary>
    /// Created per instance and exposed without a setter, so callers can't replace it.
    /// </summary>
    private TimeWeightedAverage<long, double> metrics = new TimeWeightedAverage<long, double>();

    /// <summary>
    /// With required and init, object initializers must set Table and ReferenceCode, and neither
    /// changes afterward.
    /// </summary>
    public required TableModel Table
    {
        get => table;
        init => table = value;
    }

    public required string ReferenceCode
    {
        get => referenceCode;
        init => referenceCode = value;
    }

    public TimeWeightedAverage<long, double> Metrics => metrics;

    /// <summary>
    /// Adds the reference code as the id and appends the metrics total as the postfix to the base
    /// display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(ReferenceCode).Postfix.Add(Metrics.Total);
}
