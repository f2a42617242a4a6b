/*
 * Two agents map legacy contact categories and legacy contact types onto one packet type, each
 * copying only an id and the subject. Their ids come from different helpers, which keeps
 * categories and types apart and matches the ids ContactAgent uses when linking a contact to them.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.BelroDex.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelroDex.Agents;

internal class ContactCategoryAgent_ContactCategory : Agent<ContactCategory, Include_Any>
{
	required public Include_ContactCategory Include_ContactCategory { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory Input, QueryExtractorInputContext InputContext)
	{
		// The id is built before the include check, through the helper on the closed base type.
		string ContactCategoryId = Agent<ContactCategory, Include_Any>.ContactCategoryId(Input.Id);
		if(Include_ContactCategory.IsEnabled())
		{
			Frame<ContactCategoryPacket>? Valid_ContactCategoryPacket = new Frame<ContactCategoryPacket>()
			{
				Original =
				{
					Id = ContactCategoryId,
					Subject = Input.Subject,
				},
			}.Create();
			yield return Valid_ContactCategoryPacket;
		}
	}
}

internal class ContactCategoryAgent_ContactType : Agent<ContactType, Include_Any>
{
	required public Include_ContactCategory Include_ContactCategory { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactType Input, QueryExtractorInputContext InputContext)
	{
		// This uses the type helper, the same one ContactAgent applies to a contact's type id.
		string ContactCategoryId = Agent<ContactType, Include_Any>.ContactTypeId(Input.Id);
		if(Include_ContactCategory.IsEnabled())
		{
			Frame<ContactCategoryPacket>? Valid_ContactCategoryPacket = new Frame<ContactCategoryPacket>()
			{
				Original =
				{
					Id = ContactCategoryId,
					Subject = Input.Subject,
				},
			}.Create();
			yield return Valid_ContactCategoryPacket;
		}
	}
}
