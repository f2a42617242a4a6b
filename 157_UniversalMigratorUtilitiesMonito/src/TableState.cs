/*
 * Mutable scheduling state for one table: its current delay, when it next runs, and its rows keyed
 * by string.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

internal class TableState : DisplayClass
{
	public TimeSpan Delay { get; set; }

	public DateTimeOffset NextRunTime { get; set; }

	public Dictionary<string, MetricRow> Rows { get; } = [];
}
