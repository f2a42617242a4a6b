namespace UniversalMigrator.Agents;

/// <summary>
/// Represents the operation to resolve another matter record through a search.
/// </summary>
public record Include_Matter_Via_Search : Search_Operation;
