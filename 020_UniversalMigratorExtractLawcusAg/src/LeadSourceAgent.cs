/*
 * Turns each contact source from the cached Lawcus list into a custom-field preset value, but only
 * when the contact custom-field preset switch is enabled. GetItemsAsync returns the cache as the
 * item stream. ConvertItemAsync yields at most one frame per source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Extract.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class LeadSourceAgent
    : Agent<
        ContactSourceJson,
        Include_Any
    >
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required ContactSourceApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactSourceJson Input,
        QueryExtractorInputContext InputContext)
    {
        // The preset id is derived through AgentHelpers rather than taken from the raw Id.
        var id = AgentHelpers.GetContactSourceId(Input.Id);

        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            var frame = new Frame<CustomFieldPresetPacket>();
            frame.Original.Id = id;

            frame.Original.Subject = Input.Name ?? "";
            // The definition id is built from the contact table name and the Marketing_Source
            // name, so every preset links to the same shared definition.
            frame.Original.CustomFieldDefinition.Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marketing_Source);
            frame.Source.Content = Serialize(Input);

            yield return frame.Create();
        }
    }

    protected override IAsyncEnumerable<ContactSourceJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
