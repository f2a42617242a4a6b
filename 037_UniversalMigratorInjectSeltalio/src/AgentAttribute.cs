namespace UniversalMigrator.Inject.Seltalio.Agents;

/// <summary>
/// Names the option that switches an agent on; the agent takes the option as its own options
/// type, so the attribute only marks it.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class AgentAttribute<TOptions> : Attribute
{
}
