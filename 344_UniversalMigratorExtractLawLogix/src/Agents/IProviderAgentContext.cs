namespace UniversalMigrator.Agents;

/// <summary>
/// The client agent imports this type's static members and takes none of them; it holds none.
/// </summary>
internal interface IProviderAgentContext;
