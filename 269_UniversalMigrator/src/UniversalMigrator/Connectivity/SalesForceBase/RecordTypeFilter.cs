/*
 * Matches a record type JSON entry against a configured table, namespace and developer name.
 */
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.SalesForceBase;

public record RecordTypeFilter : DisplayRecord, IRecordTypeFilter
{
    public string Table { get; init; } = "";
    public string Namespace { get; init; } = "";
    public string DeveloperName { get; init; } = "";

    /// <summary>
    /// All three fields must equal the entry's values, so a single mismatch rejects it.
    /// </summary>
    public bool IsMatch(Json.RecordTypeJsonBase RecordType)
    {
        return
            Table.AsText().Equals(RecordType.SobjectType) &&
            Namespace.AsText().Equals(RecordType.NamespacePrefix) &&
            DeveloperName.AsText().Equals(RecordType.DeveloperName);
    }
}
