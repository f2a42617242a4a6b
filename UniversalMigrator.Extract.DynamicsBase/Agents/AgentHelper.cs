namespace UniversalMigrator.Extract.DynamicsBase.Agents;

/// <summary>
/// A helper that converts records of one type for an agent; a module's helpers are made by its
/// <see cref="HelperFactory{TJson, THelper, TSourceHelper}"/>.
/// </summary>
public abstract class AgentHelper<TJson>
{
}
