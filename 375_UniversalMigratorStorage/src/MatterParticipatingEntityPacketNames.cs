namespace UniversalMigrator.Storage;

/// <summary>
/// Names that callers put into the ids of the matter participating entity packets they make.
/// </summary>
public static class MatterParticipatingEntityPacketNames
{
	public static string MatterParticipatingEntity { get; } = nameof(MatterParticipatingEntity);
}
