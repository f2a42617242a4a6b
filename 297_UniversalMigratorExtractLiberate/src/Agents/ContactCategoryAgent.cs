/*
 * Turns each legacy contact category into one category packet when its include switch is enabled,
 * and marks inactive categories as Closed.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory Input, QueryExtractorInputContext InputContext)
	{
		// A missing legacy id falls back to a random string, so such a category gets a different
		// id on each run.
		var id = Input.Id ?? RandomExtensions.RandomString();
		if (Include_ContactCategory.IsEnabled())
		{
			yield return new Frame<ContactCategoryPacket>
			{
				Original =
				{
					Status = Input.IsActive ? default : PacketStatus.Closed,
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject
				}
			}.Create();
		}
	}
}
