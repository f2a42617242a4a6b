namespace UniversalMigrator.Agents;

/// <summary>
/// Represents the operation to resolve another record through a search.
/// </summary>
public abstract record Search_Operation : ActivateEngineOption;
