namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Contains utility subroutines for parsing matter participants.
/// </summary>
static class MatterParticipantTypes
{
	/// <param name="Input">Either "Staff" or "Client Connection".</param>
	public static MatterParticipantType Parse(string Input) => Input?.ToUpperInvariant() switch
	{
		"STAFF" => MatterParticipantType.User,
        "CLIENT CONNECTION" => MatterParticipantType.LegalEntity,
        _ => MatterParticipantType.Unknown,
	};
}
