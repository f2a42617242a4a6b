using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;

/// <summary>
/// One calendar event of a <see cref="ResponseJson"/>, with the matter it is filed under and its
/// attendees.
/// </summary>
public record EventJson : JsonBase
{
	public string? Id { get; init; }
	public string? MatterId { get; init; }
	public string? Title { get; init; }
	public string? Description { get; init; }
	public string? Location { get; init; }
	public bool? IsAllDay { get; init; }
	public DateTimeOffset? StartDate { get; init; }
	public DateTimeOffset? EndDate { get; init; }
	public string? TimeZone { get; init; }
	public DateTimeOffset? CreatedDate { get; init; }
	public DateTimeOffset? ModifiedDate { get; init; }
	public ImmutableArray<AttendeesV2Json>? AttendeesV2 { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Title);
}
