using UniversalMigrator.Agents;

namespace UniversalMigrator.Transform.Email;

/// <summary>
/// Base of this transform's agent options; Enabled comes from the flag base and is set from the
/// engine options by each derived record.
/// </summary>
internal record AgentOptions : QueryExtractorAgentOptionsBase
{
	public AgentOptions() { }
}
