namespace UniversalMigrator.Agents;

/// <summary>
/// Represents the operation to resolve another contact record through a search.
/// </summary>
public record Include_Contact_Via_Search : Search_Operation;
