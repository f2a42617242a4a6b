/*
 * Shared record shape for activity rows, holding subject, scheduling, timing and status fields,
 * with a debugger display that shows the id and activity type.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract record ActivityPointerJson : CrmBaseEntity
{
	/// <summary>
	/// The attribute sits on this override, so serialization and FieldExtractor both read and
	/// request the id under the activityid key.
	/// </summary>
	[JsonPropertyName("activityid")]
	public override string Id { get; init; }
	public string ActivityTypeCode { get; init; }
	public string Subject { get; init; }
	public string Description { get; init; }
	public string Category { get; init; }
	public string SubCategory { get; init; }
	public DateTimeOffset? ScheduledStart { get; init; }
	public DateTimeOffset? ScheduledEnd { get; init; }
	public DateTimeOffset? ActualStart { get; init; }
	public DateTimeOffset? ActualEnd { get; init; }
	public DateTimeOffset? SentOn { get; init; }
	public long StatusCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Type.Add(ActivityTypeCode);
	}
}
