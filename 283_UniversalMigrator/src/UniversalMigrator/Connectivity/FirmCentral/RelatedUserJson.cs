namespace UniversalMigrator.Connectivity.FirmCentral;

/// <summary>
/// A user related to a matter (originating attorney, responsible attorney, paralegal …), read from
/// <see cref="RelatedUserJsonContainer.Participants"/>.
/// </summary>
public record RelatedUserJson : JsonBase
{
	public bool IsParticipant { get; init; }
	public string? ParticipantId { get; init; }
	public string? Role { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(ParticipantId).Data.Add(Role);
}
