namespace UniversalMigrator.Agents;

/// <summary>
/// Marks an agent's property as one the engine's container fills (an option, a cache, a client);
/// the container fills the agent's required properties, so the mark documents it and changes
/// nothing.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class InjectAttribute : Attribute;
