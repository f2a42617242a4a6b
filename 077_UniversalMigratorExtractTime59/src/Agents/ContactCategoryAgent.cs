/*
 * Turns each named group of contacts from the grouped contact CSV cache into one contact category
 * frame whose Id and Subject are both the group key. It yields a frame only while the contact
 * category include option is enabled.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.Time59.Agents;

internal class ContactCategoryAgent : Agent<IGrouping<string, Connectivity.Time59.Legacy.Contact>, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required Common.Time59.Caching.ContactCsvCache_ByGroup Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		IGrouping<string, Connectivity.Time59.Legacy.Contact> Input,
		UniversalMigrator.Agents.QueryExtractorInputContext InputContext
	)
	{
		// A null key falls back to this agent's type name, so the category Id and Subject are
		// never null.
		var Id = Input.Key ?? nameof(ContactCategoryAgent);

		if (Include_ContactCategory.IsEnabled())
		{
			var Category = new Storage.Frame<Storage.ContactCategoryPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Id
				}
			}.CreateIfValid();

			yield return Category;
		}
	}

	/// <summary>
	/// Groups with blank keys are dropped here, so only named groups reach ConvertItemAsync. The
	/// contacts inside each group are not read.
	/// </summary>
	protected override IAsyncEnumerable<IGrouping<string, Connectivity.Time59.Legacy.Contact>> GetItemsAsync(System.Threading.CancellationToken Token)
		=> Cache.ByIds.Where(x => x.Key.IsNotBlank()).ToAsyncEnumerable();
}
