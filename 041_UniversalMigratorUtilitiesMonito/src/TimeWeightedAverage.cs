/*
 * Abstract base whose PostSharp-notified properties expose a time range, duration, count and
 * availability flags; subclasses set them through protected setters and define resetting in Clear.
 */
using System;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Utilities.Monitor.Wpf;

[NotifyPropertyChanged]
public abstract class TimeWeightedAverage : DisplayClass
{
	/// <summary>
	/// Each subclass decides which of these properties Clear resets.
	/// </summary>
	public abstract void Clear();
	public bool HasAverage { get; protected set; }
	public bool HasDuration { get; protected set; }

	public TimeSpan Duration { get; protected set; }
	public DateTimeOffset From { get; protected set; }
	public DateTimeOffset Till { get; protected set; }
	public long Count { get; protected set; }
	public DateTimeOffset Total_Till { get; protected set; }
}
