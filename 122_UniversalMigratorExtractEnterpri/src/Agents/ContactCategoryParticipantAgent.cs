/*
 * Turns each legacy category-membership row into one packet that links a category to a contact.
 * The packet is yielded only when the participating-contact include option is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;


namespace UniversalMigrator.Extract.EnterpriseAddressBook.Agents;

internal class ContactCategoryParticipantAgent : Agent<ContactCategoryParticipant, Include_Any>
{

	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategoryParticipant Input,
		QueryExtractorInputContext InputContext)
	{

		// The Id is a two-part tuple, so both parts are formatted and combined through
		// Frame.AggregateId into one identifier for the link.
		var Id = Frame.AggregateId($"{Input.Id.Item1}", $"{Input.Id.Item2}");

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			// The participant is typed as a contact packet, and its Id is formatted from the
			// contact number.
			var In = new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Id,
					ContactCategory = { Id = $"{Input.CategoryId}" },
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = $"{Input.ContactId}"
					}
				}
			}.Create();

			yield return In;
		}

	}

}
