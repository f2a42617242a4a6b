/*
 * Options record for the API client info agent, enabled by default.
 */
namespace UniversalMigrator.Agents;

public record ApiClientInfoAgentOptions : AgentOptionsBase
{
    public ApiClientInfoAgentOptions() { Enabled = true; }
}
