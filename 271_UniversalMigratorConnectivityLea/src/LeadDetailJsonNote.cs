/*
 * Holds one note attached to a lead as read from JSON, keyed by the long identifier it inherits
 * from JsonRecord<long>.
 */
using System.Runtime.CompilerServices;

using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadDetailJsonNote : JsonRecord<long>
{
	public string? CreatedBy { get; init; }

	public DateTimeOffset? CreatedOn { get; init; }

	public string? IsUserNote { get; init; }

	public long LeadId { get; init; }

	public string? Summary { get; init; }

	public string? Note { get; init; }

	/// <summary>
	/// The debugger display shows the base record's text followed by the note's summary.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Summary);
}
