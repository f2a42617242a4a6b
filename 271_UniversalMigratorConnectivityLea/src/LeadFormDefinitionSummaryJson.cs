/*
 * Describes a lead form definition as returned by the list endpoint, and is the base that the
 * detail record extends.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadFormDefinitionSummaryJson : JsonRecord<long>
{
	/// <summary>
	/// Binds the JSON field LeadFormId to the inherited Id.
	/// </summary>
	[JsonPropertyName("LeadFormId")]
	public override long Id { get; init; }

	/// <summary>
	/// The matters category type ID for this template.
	/// </summary>
	public long? CaseTypeId { get; init; }

	public string? FormName { get; init; }

	public bool Enabled { get; init; }

	public long? CreatedById { get; init; }

	public DateTimeOffset? CreatedDate { get; init; }

	/// <summary>
	/// The debugger display adds the form name and whether the form is enabled.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.FormName)
			.Status.IsEnabled(this.Enabled);
}
