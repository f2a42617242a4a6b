/*
 * Shape of a matter summary read from JSON: archive flag, case status, case number, created and
 * modified timestamps, and an optional case type reference and party list; nullable members may be
 * absent.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record MatterSummaryGetJson : JsonRecord<string>
{
	public bool Archived { get; init; }
	public MatterJsonCaseStatus CaseStatus { get; init; }
	public JsonRecord<string>? CaseType { get; init; }
	public ImmutableArray<MatterSummaryGetJsonParty>? Parties { get; init; }
	public long? CaseNumber { get; init; }
	public DateTimeOffset? DateCreatedUtc { get; init; }
	public DateTimeOffset? DateModifiedUtc { get; init; }
}
