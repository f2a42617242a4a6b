/*
 * Options for the user-status agent. They are read from the engine options: whether the agent
 * runs, and whether every processed user is forced active.
 */
namespace UniversalMigrator.Inject.Seltalio.Agents;

internal record DangerousUserStatusAgentOptions : AgentOptions
{
    public DangerousUserStatusAgentOptions() : base() { }
    public DangerousUserStatusAgentOptions(MigrationEngineOptions Options)
        : base(Options)
    {
        this.ForceEnable = Options.Dangerous_Users_SetStatus_ForceEnable;
        this.Enabled = Options.Dangerous_Users_SetStatus;
    }

    public bool ForceEnable { get; init; }
}
