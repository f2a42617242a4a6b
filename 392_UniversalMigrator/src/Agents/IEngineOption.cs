namespace UniversalMigrator.Agents;

/// <summary>
/// An option of a migration's settings. The engine gathers every engine option that the options
/// hold, at any depth, and offers it to the agents it creates.
/// </summary>
public interface IEngineOption
{
}
