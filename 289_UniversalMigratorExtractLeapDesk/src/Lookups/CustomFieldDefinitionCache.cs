/*
 * Indexes the firm's custom field definitions from the firm user lookup by FieldId.
 */
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class CustomFieldDefinitionCache : AsyncDictionary<string, CustomField>
{
    public required FirmUserCache Cache { protected get; init; }
    protected override string GetId(CustomField Input)
        => Input.FieldId.Coalesce();
    /// <summary>
    /// A null at any step on the way to the fields gives an empty sequence.
    /// </summary>
    protected override IAsyncEnumerable<CustomField> GetValuesAsync()
        => (Cache.Value?.Firm?.CustomFields?.CustomField).EmptyIfNull().ToList().ToAsyncEnumerable();
}
