namespace UniversalMigrator.Engine;

/// <summary>
/// One step of a migration phase: the agent types that it creates and runs.
/// </summary>
public interface IMigrationEngineAction : IEnumerable<Type>
{
}
