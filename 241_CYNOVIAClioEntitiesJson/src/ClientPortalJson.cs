namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A client portal conversation, held for a matter among its participants.
/// </summary>
public record ClientPortalJson : JsonBase<long, ClientPortalJson>
{
	public IdReferenceJson<long, MatterJson>? Matter { get; init; }

	public ImmutableArray<ClientPortalParticipantJson>? Participants { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddCount(Participants.EmptyIfNull(), nameof(Participants));
}

/// <summary>
/// A participant of a client portal: a user or a contact.
/// </summary>
public record ClientPortalParticipantJson : JsonRecord
{
	public PolymorphicObjectJson? Participant { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Inherit(Participant);
}
