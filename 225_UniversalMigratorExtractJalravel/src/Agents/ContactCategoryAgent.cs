/*
 * Turns each legacy contact category into one contact-category packet holding its derived id, its
 * RepalcementPrefix as reference code, and its subject; when the contact-category include setting
 * is off, the item yields nothing.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory
    {
        protected get;
        init;
    }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategory Input, QueryExtractorInputContext InputContext)
    {
		string Id = AgentExtensions.GetContactCategoryId(Input.Id);

		if (Include_ContactCategory.IsEnabled())
		{
			Frame<ContactCategoryPacket> Frame = new()
			{
				Original = new ()
				{
					Id = Id,
					ReferenceCode = Input.RepalcementPrefix,
					Subject = Input.Subject,
				}
			};

			// At most one packet is yielded per input, so a disabled setting leaves the output
			// stream empty.
			yield return Frame.Create();
		}
    }
}
