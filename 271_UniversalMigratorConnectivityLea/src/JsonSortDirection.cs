namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>
/// Sort directions; their names are sent as the sortBy value of a query.
/// </summary>
public enum JsonSortDirection
{
	Ascending,
	Descending,
}
