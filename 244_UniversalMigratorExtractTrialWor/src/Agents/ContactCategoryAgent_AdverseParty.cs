using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Turns each distinct opposing-party type into a contact category, which the opposing-party
/// contacts join by the same type text.
/// </summary>
internal class ContactCategoryAgent_AdverseParty : Agent<ContactCategory_AdverseParty, Include_ContactCategory>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory_AdverseParty Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<ContactCategoryPacket>
		{
			Original =
			{
				Id = Id_ContactCategory_AdverseParty(Input.Id),
				Subject = Input.Subject,
			},
		}.CreateIfValid();
	}
}
