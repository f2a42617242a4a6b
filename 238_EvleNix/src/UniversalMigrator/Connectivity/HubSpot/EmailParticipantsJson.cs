/*
 * Holds the participants of one email. From and Sender must be set at creation, possibly to null,
 * while To, CC and BCC are nullable immutable arrays left null when not given.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record EmailParticipantsJson : DisplayRecord
{
	public required EmailParticipantJson? From { get; init; }
	public required EmailParticipantJson? Sender { get; init; }
	public ImmutableArray<EmailParticipantJson>? To { get; init; }
	public ImmutableArray<EmailParticipantJson>? CC { get; init; }
	public ImmutableArray<EmailParticipantJson>? BCC { get; init; }
}
