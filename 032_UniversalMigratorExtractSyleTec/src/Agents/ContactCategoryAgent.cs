/*
 * Emits one contact category packet for each of the fixed NameType values Vendor, Contact and
 * Client, when the contact category option is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Extract.SyleTec.RelationalModel;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class ContactCategoryAgent : Agent<NameType, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(NameType Input, QueryExtractorInputContext InputContext)
	{
		// The value's string form serves as both the id and the subject of its category.
		var id = $"{Input}";

		if (FlagOptions.IsEnabled(Include_ContactCategory, false))
		{
			var item = new Frame<ContactCategoryPacket>
			{
				Original =
				{
					Id = id,
					Subject = id
				}
			}.CreateIfValid();

			yield return item;
		}
	}

	protected override IAsyncEnumerable<NameType> GetItemsAsync(CancellationToken Token)
	{
		// The categories are a hard-coded set of three rather than read from a source.
		return new NameType[]
		{
			NameType.Vendor,
			NameType.Contact,
			NameType.Client
		}
		.ToAsyncEnumerable();
	}
}
