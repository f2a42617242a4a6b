/*
 * Turns cached person labels into custom field definitions for contacts and, for labels tied to an
 * admin pick list, into one preset per list option. Each label becomes one work item; its key is
 * turned into the definition id, and each preset is keyed by that id plus the option text. The
 * value agent builds the same key to point a stored value at its preset. The two outputs are
 * switched on and off separately by their include options.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using Item = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData.Item;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class PersonContactCustomFieldDefinitionAgent : Agent<(int Key, PersonLabel Value), Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required PersonLabelCache Cache { protected get; init; }
    public required AdminDataCache AdminData { protected get; init; }

    protected override IAsyncEnumerable<(int Key, PersonLabel Value)> GetItemsAsync(CancellationToken Token)
    {
        // Each entry in the label cache becomes one item, and its integer key is kept so it can
        // become the definition id.
        return Cache.ById.Select(x => (x.Key, x.Value)).ToAsyncEnumerable();
    }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync((int Key, PersonLabel Value) Pair, QueryExtractorInputContext InputContext)
    {
        PersonLabel Input = Pair.Value;

        // This id serves as the definition id and as the parent of every preset yielded below, so
        // both outputs stay linked.
        string aggregateId = GetPersonId(Pair.Key);

        if (Include_ContactCustomFieldDefinition.IsEnabled(false))
        {
            string personType = MigrationDbContextTables.ContactPacket;
            // A label without a ListId becomes a plain text line definition, and one with a ListId
            // becomes a preset-backed definition. A label without a Name gets the literal subject
            // "ListId".
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = aggregateId,
                    Kind = Input.ListId.IsBlank()
                        ? CustomFieldDefinitionPacketKind.TextLine
                        : MigrationDbContextTables.CustomFieldPresetPacket,

                    Subject = Input.Name ?? nameof(Input.ListId),
                    Parent =
                    {
                        Type = personType,
                    },
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();
        }

        // Generate CustomFieldPresets for each option value of the label.
        if (Include_ContactCustomFieldPreset.IsEnabled(false) && Input.ListId.IsNotBlank())
        {
            // A null list collection or null item array gives an empty sequence, so no presets are
            // made. If several admin lists share the ListId, only the first one's items are used.
            foreach (Item option in (AdminData.Value?.Lists?.List).EmptyIfNull().Where(x => x.ListId == Input.ListId).Select(x => x.Items?.Item).FirstOrDefault().EmptyIfNull())
            {
                // The preset id combines the definition id and the option text. DisplayOrder falls
                // back to 0 when Order cannot be parsed as a long.
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(aggregateId, option.Text),
                        DisplayOrder = option.Order.Parse().AsLong().TryGetValue() ?? 0,
                        Subject = option.Text.Coalesce(),

                        CustomFieldDefinition =
                        {
                            Id = aggregateId,
                        },
                    },

                    Source =
                    {
                        Content = Serialize(option),
                    },
                }.Create();
            }
        }
    }
}
