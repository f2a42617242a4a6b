/*
 * Two tag shapes: a full tag record with status and audit fields, and a lighter reference that
 * reads its id and name from "tagID" and "tagName".
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;
public record TagJsonBase : JsonRecord<long>
{
	/// <summary>
	/// Defaults to an empty string when the JSON has no name.
	/// </summary>
	public string Name { get; init; } = "";
	public RecordStatus Status { get; init; }
	public DateTimeOffset? LastUpdated { get; init; }
	public string? CreatedBy { get; init; }


	/// <summary>
	/// A tag is shown as archived only when Status equals RecordStatus.Inactive.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.IsArchived(Status == RecordStatus.Inactive);
}
public record TagReferenceJson : JsonRecord<long>
{
	/// <summary>
	/// Id is overridden only to map it to the "tagID" JSON property.
	/// </summary>
	[JsonPropertyName("tagID")]
	public override long Id { get; init; }
	[JsonPropertyName("tagName")]
	public string Name { get; init; } = "";
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
