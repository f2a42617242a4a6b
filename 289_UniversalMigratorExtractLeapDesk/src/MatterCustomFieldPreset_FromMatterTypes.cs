/*
 * Builds one custom-field preset per matter type name held in the matter type cache. GetItemsAsync
 * turns the cached types into a sorted list of distinct names. ConvertItemAsync then emits a
 * preset frame for each name, as long as the preset include switch is enabled. Each preset takes
 * the name as its subject and hangs under a parent preset whose id is built from the matter packet
 * table and the matter-type field name.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Nito.AsyncEx;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Fields;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterCustomFieldPreset_FromMatterTypes: Agent<string, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    public required MatterTypeCache MatterTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        var id = GetMatterTypeId(Input);

        // When the switch is off, the name produces no output at all.
        if(Include_MatterCustomFieldPreset.IsEnabled())
            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = id,
                    Subject = Input,
                    ParentCustomFieldPreset = { Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, StaticData.CustomFieldDefinitionNames.Matter.Type) },
                },
            }.Create();
    }

    /// <summary>
    /// Names are trimmed before Distinct, so " Family" and "Family" collapse into one. Distinct
    /// uses default case-sensitive equality, so "Family" and "family" both survive even though
    /// sorting ignores case. ToList takes a snapshot of the cache before enumeration starts.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => MatterTypes
        .SafeValues
        .Select(x => x.Name?.Trim())
        .Distinct()
        .WhereIsNotBlank()
        .OrderBy(x => x, StringComparer.InvariantCultureIgnoreCase)
        .ToList()
        .ToAsyncEnumerable();
}
