using PostSharp.Patterns.Model;
using System;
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

	/// <summary>
	/// Records the amount that arrived by <paramref name="Time"/>. The first value opens the window,
	/// so the rates spread only the later values over the time since it.
	/// </summary>
	public void Add(DateTimeOffset Time, TInput Value)
	{
		if (Count == 0)
		{
			From = Time;
			From_Value = Value;
		}

		Till = Time;
		Till_Value = Value;
		Count += 1;
		Total += Value;

		// Marks the last time the total actually changed.
		if (Value != TInput.Zero)
		{
			Total_Till = Time;
		}

		Duration = Till - From;
		HasDuration = Duration > TimeSpan.Zero;

		// The plain mean per recorded value; the rates below weigh by time.
		Average = TAverage.CreateChecked(Total) / TAverage.CreateChecked(Count);
		HasAverage = true;

		if (HasDuration)
		{
			var PerSecond = TAverage.CreateChecked(Total - From_Value) / TAverage.CreateChecked(Duration.TotalSeconds);
			Average_PerSecond = PerSecond;
			Average_PerMinute = PerSecond * TAverage.CreateChecked(60);
			Average_PerHour = PerSecond * TAverage.CreateChecked(60 * 60);
			Average_PerDay = PerSecond * TAverage.CreateChecked(60 * 60 * 24);
		}
	}

	public override void Clear()
	{
		HasAverage = false;
		HasDuration = false;
		Duration = TimeSpan.Zero;
		From = default;
		Till = default;
		Count = 0;
		Total_Till = default;

		Average = TAverage.Zero;
		Average_PerSecond = TAverage.Zero;
		Average_PerMinute = TAverage.Zero;
		Average_PerHour = TAverage.Zero;
		Average_PerDay = TAverage.Zero;
		From_Value = TInput.Zero;
		Till_Value = TInput.Zero;
		Total = TInput.Zero;
	}
}
