namespace UniversalMigrator.Agents;

/// <summary>
/// Names the agent that an <see cref="Activate_Agent"/> option switches on, so the option can be
/// shown and looked up with its agent.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public sealed class Activate_AgentAttribute(Type Agent) : Attribute
{
	public Type Agent { get; } = Agent;
}
