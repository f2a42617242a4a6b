/*
 * Holds a logged phone call: account and matter references, subject, notes, direction, and an
 * optional duration, date, assigned users and tags.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record PhoneCommunicationJson : JsonBase
{
	public AccountReferenceJson Account_Ref { get; init; }
	public MatterReferenceJson Matter_Ref { get; init; }
	public string Subject { get; init; }
	public double? Duration { get; init; }
	public string Notes { get; init; }
	public DateTimeOffset? Date { get; init; }
	public PhoneCommunicationDirection Call_Direction { get; init; }
	/// <summary>
	/// Made nullable so a missing list is null rather than a default ImmutableArray.
	/// </summary>
	public ImmutableArray<UserReferenceJson>? Assigned_To_Users { get; init; }
	public ImmutableArray<string>? Tags { get; init; }
}
