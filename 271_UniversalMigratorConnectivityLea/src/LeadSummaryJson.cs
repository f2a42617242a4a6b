/*
 * Summary of a lead, keyed by a long identifier, carrying its case type, code and contact along
 * with status and sub-status ids.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadSummaryJson : JsonRecord<long>
{
	public string? CaseType { get; init; }

	public string? Code { get; init; }

	public long? ContactId { get; init; }

	public long? StatusId { get; init; }

	public long? SubStatusId { get; init; }

	/// <summary>
	/// The debugger display adds the case type.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.CaseType);
}
