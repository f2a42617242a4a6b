namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// A query that walks every page of a list and yields its items one by one.
/// </summary>
public interface IQueryList<TJson> : IAsyncEnumerable<TJson>
{
}
