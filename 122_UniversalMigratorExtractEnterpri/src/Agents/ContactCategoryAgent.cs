/*
 * Turns each legacy contact category into at most one category packet, holding its Id and subject,
 * and yields nothing when the category include option is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;


namespace UniversalMigrator.Extract.EnterpriseAddressBook.Agents;

internal class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{

	public required Include_ContactCategory Include_ContactCategory { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory Input,
		QueryExtractorInputContext InputContext)
	{

		// The numeric Id is formatted to text so it matches how other agents refer to a category.
		var Id = $"{Input.Id}";

		if (Include_ContactCategory.IsEnabled())
		{
			var In = new Frame<ContactCategoryPacket>
			{
				Original = { Id = Id, Subject = Input.Subject }
			}.Create();

			yield return In;
		}

	}

}
