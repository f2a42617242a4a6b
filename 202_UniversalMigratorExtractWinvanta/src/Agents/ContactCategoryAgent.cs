using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// Emits one contact category per distinct legacy code when the contact category option is on;
/// the code is both its id and its subject.
/// </summary>
class ContactCategoryAgent : Agent<Legacy.ContactCategory, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactCategory Input, QueryExtractorInputContext InputContext)
	{
		if (Include_ContactCategory.IsEnabled() == true)
		{
			Frame<ContactCategoryPacket> Category = new();

			Category.Original.Id		= Input.Id;
			Category.Original.Subject	= Input.Subject;
			Category.Source.Content		= SerializeToString(Input);

			yield return Category.Create();
		}
	}
}
