/*
 * Turns each legacy link between a contact and a category into one participating-entity packet
 * when its switch is enabled. The packet refers to the category by its legacy id and to the
 * contact through GetContactId, the same call ContactAgent uses for its contact ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ContactCategoryParticipantAgent : Agent<ContactCategoryParticipant, Include_Any>
{
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategoryParticipant Input, QueryExtractorInputContext InputContext)
	{
		// The id joins the contact id, interpolated to text, with the category id. The same
		// contact and category pair therefore always gives the same id.
		var id = new[] { $"{Input.ContactId}", Input.ContactCategoryId }.AggregateId();
		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			yield return new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					ContactCategory = { Id = Input.ContactCategoryId },
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = GetContactId(Input.ContactId)
					}
				}
			}.Create();
		}
	}
}
