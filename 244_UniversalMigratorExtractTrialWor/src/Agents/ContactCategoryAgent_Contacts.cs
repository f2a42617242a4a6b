using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Turns each distinct contact type into a contact category, which the contacts
/// join by the same type text.
/// </summary>
internal class ContactCategoryAgent_Contacts : Agent<ContactCategory_Contacts, Include_ContactCategory>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory_Contacts Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<ContactCategoryPacket>
		{
			Original =
			{
				Id = Id_ContactCategory_Contacts(Input.Id),
				Subject = Input.Subject,
			},
		}.CreateIfValid();
	}
}
