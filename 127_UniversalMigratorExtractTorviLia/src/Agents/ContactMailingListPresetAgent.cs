/*
 * Turns each cached custom option that belongs to the mailing-list field into a custom-field
 * preset for the contact mailing-list definition. GetItemsAsync filters the shared option cache
 * and passes the matches to ConvertItemAsync. ConvertItemAsync yields one preset per option, or
 * none when presets are not included.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Args;
using UniversalMigrator.Extract.TorviLia.Args;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ContactMailingListPresetAgent : Agent<CustomOptionDefinition, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required CustomOptionDefinitionCache CustomOptions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomOptionDefinition Input, QueryExtractorInputContext InputContext)
    {
        // The preset id is derived from the option's own id, so the same option yields the same
        // preset id on every run.
        var Id = GetContactMailingListPresetId(Input.Id);

        if (Include_ContactCustomFieldPreset.IsEnabled() == true)
        {
            // Every preset points to one definition id, built the same way from the contact table
            // and the mailing-list field name.
            var CustomFieldDefinitionId = Frame.AggregateId(MigrationDbContextTables.ContactPacket, Custom_Contact_MailingList);

            yield return new Frame<CustomFieldPresetPacket>()
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<CustomOptionDefinition> GetItemsAsync(CancellationToken Token)
    {
        // Filters the cache in memory.
        return CustomOptions.Values
            .Where(x => x.Field_Id == CustomOptionDefinitions.MaillingLists)
            .ToAsyncEnumerable();
    }
}
