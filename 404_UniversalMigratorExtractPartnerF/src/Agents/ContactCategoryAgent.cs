/*
 * Turns each contact category read from the cache into a packet frame, mapping its id, description
 * and parent reference, and emits the created frame only when contact categories are included.
 */
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;


internal class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{

	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required ContactCategoryCache Cache { protected get; init; }
	public required CommonLookupCache_ByLookupNameByLookupKey LookUpCache { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory Input, QueryExtractorInputContext InputContext)
	{
		var NewContactCategory = new Frame<ContactCategoryPacket>();
		NewContactCategory.Original.Id          = GetContactCategoryId(Input.Id);
		NewContactCategory.Original.Description = Input.Description;
		// The parent is resolved through the lookup cache under the entity-type lookup name, keyed
		// by the parent id as text, so a parent id of 12 is looked up as "12".
		NewContactCategory.Original.ParentContactCategory.Id =
			GetCommonLookupId_ByLookupNameByLookupKey(LookUpCache, LookupName.EntityType, $"{Input.ParentId}");
		if (Include_ContactCategory.IsEnabled())
		{
			yield return NewContactCategory.Create();
		}
	}

	protected override IAsyncEnumerable<ContactCategory> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
