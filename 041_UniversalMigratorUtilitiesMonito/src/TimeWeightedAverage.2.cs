using PostSharp.Patterns.Model;
using System.Numerics;

namespace UniversalMigrator.Utilities.Monitor.Wpf;

// Detects property changes, including on child objects, for WPF, etc.

[NotifyPropertyChanged]
public class TimeWeightedAverage<TInput, TAverage> : TimeWeightedAverage
	where TInput : INumber<TInput>
	where TAverage : INumber<TAverage>
{
	/// <summary>
	/// Setters are protected, so only this class and derived classes write these figures;
	/// [NotifyPropertyChanged] raises change events on each write so bound WPF views refresh.
	/// </summary>
	public TAverage Average { get; protected set; }
	public TAverage Average_PerSecond { get; protected set; }
	public TAverage Average_PerMinute { get; protected set; }
	public TAverage Average_PerHour { get; protected set; }
	public TAverage Average_PerDay { get; protected set; }
	/// <summary>
	/// Start and end values use TInput, while the averages above use TAverage.
	/// </summary>
	public TInput From_Value { get; protected set; }
	public TInput Till_Value { get; protected set; }
	public TInput Total { get; protected set; }
}
