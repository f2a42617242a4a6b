/*
 * Turns one colleague link between two contacts into a related-entity packet, with both parent and
 * child typed as contact packets and the child tagged with the Colleague kind. The packet id comes
 * from the input's Id through Frame.PrefixId. Nothing is yielded when the
 * Include_ContactRelatedContact switch is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

#nullable enable

internal class ContactRelatedColleagueAgent : Agent<ContactRelatedColleague, Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedColleague Input, QueryExtractorInputContext InputContext)
	{
		string relatedContactId = Frame.PrefixId("PREFIX", $"{Input.Id}");

        if (this.Include_ContactRelatedContact.IsEnabled())
        {
            
            // Parent is the contact that holds the link and child is the colleague contact, each
            // referenced by its numeric id formatted as a string.
            var relatedContactPacket = new Frame<ContactRelatedEntityPacket> {
                Original = {
                    Id = relatedContactId,
                    Parent = {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = $"{Input.ContactId}",
                    },
                    Child = {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = $"{Input.ColleagueContactId}",
                        Kind = AdditionalPolymorphicRelationDataKinds.Colleague,
                    },
                },
            }.CreateIfValid();

            yield return relatedContactPacket!;
        }
	}
}
