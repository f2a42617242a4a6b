/*
 * Immutable records for one metrics snapshot: each MetricRow holds one task's state and outcome,
 * MetricItem groups rows into keyed subsets, and MetricResult pairs a From–Till window with one
 * MetricItem per Type key.
 */
using System;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

public record MetricRow : DisplayRecord
{
	public required string Id { get; init; }

	public required bool Task_IsRunning { get; init; }

	public required DateTimeOffset? Task_Updated_At { get; init; }

	public required TimeSpan? Task_Duration { get; init; }

	public required string Error_ReferenceCode { get; init; }

	public required string Result_Id { get; init; }

	public required string Result_View_Url { get; init; }

	public required string Task_Log { get; init; }

	/// <summary>
	/// Extends the base debugger display by appending this row's Id.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
	}
}

public record MetricItem : DisplayRecord
{
	public required ImmutableDictionary<string, MetricRow> All { get; init; }

	public required ImmutableDictionary<string, MetricRow> Long { get; init; }

	public required ImmutableDictionary<string, MetricRow> Success { get; init; }

	public required ImmutableDictionary<string, MetricRow> Error { get; init; }

	/// <summary>
	/// Unlike the dictionaries, a lookup allows many rows per key, so rows sharing one error
	/// reference code sit together under it.
	/// </summary>
	public required ILookup<string, MetricRow> Error_ByErrorReferenceCode { get; init; }

	public required ImmutableDictionary<string, MetricRow> InFlight { get; init; }
}

public record MetricResult : DisplayRecord
{
	public required DateTimeOffset From { get; init; }

	public required DateTimeOffset Till { get; init; }

	/// <summary>
	/// Keyed by Type, so a result holds at most one MetricItem per type.
	/// </summary>
	public required ImmutableDictionary<Type, MetricItem> Metrics { get; init; }
}
