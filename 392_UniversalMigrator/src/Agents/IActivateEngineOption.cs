namespace UniversalMigrator.Agents;

/// <summary>
/// A flag that an agent's properties carry to say whether the agent runs: an agent whose options
/// are Include_Any or Include_All runs when any or all of these flags are on.
/// </summary>
public interface IActivateEngineOption : IFlagEngineOption
{
}
