/*
 * Implementers return their settings as key and value string pairs for a query.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public interface IQueryParameters
{
    public abstract IEnumerable<(string Key, string Value)> GetQueryParameters();
}
