/*
 * Converts one legacy assistant link into a relation packet that joins a contact to its assistant
 * contact, with both ends typed as contact packets. A packet is produced only when the
 * related-contact include is enabled; otherwise the row yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class ContactRelatedAssistantAgent : Agent<ContactRelatedAssistant, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactRelatedAssistant Input, QueryExtractorInputContext InputContext)
    {
        var Id = Frame.PrefixId("ID_PREFIX", $"{Input.Id}");
        var EntityType = MigrationDbContextTables.ContactPacket;
        // The agent's own include type is Include_Any, so this separate check on the
        // related-contact include is what gates the output.
        if (Include_ContactRelatedContact.IsEnabled()) {
            var Record = new Frame<ContactRelatedEntityPacket> { Original = {
                Id = Id,
                Parent = { Type = EntityType, Id = $"{Input.ContactId}" },
                Child = { Type = EntityType, Id = $"{Input.AssistantContactId}", Kind = ContactRelatedEntityPacketChildKinds.Assistant },
            } }.CreateIfValid();
            yield return Record;
        }
    }
}
