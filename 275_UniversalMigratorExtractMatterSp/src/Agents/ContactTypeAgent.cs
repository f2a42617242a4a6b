/*
 * Turns each contact type record into one contact category packet when the contact category
 * include setting is enabled. Subject and description come from the contact type picklist entry
 * that matches the record's reference code.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.MatterSphere.Agents.AgentExtensions;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class ContactTypeAgent : Agent<ContactType, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }
	
	/// <remarks>
	/// Contact Type (<see cref="ContactType"/>)
	/// </remarks>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactType Input, QueryExtractorInputContext InputContext)
	{
		string Id = Input.Id.GetContactTypeId();
		// When no picklist entry matches, Subject and Description are empty, while ReferenceCode
		// still carries the record's own code.
		PicklistItem? ContactType = Picklists.GetByIds(PicklistItemTypes.ContactType, Input.ReferenceCode).FirstOrDefault();

		if (Include_ContactCategory.IsEnabled(Default: false))
		{
			yield return
				new Frame<ContactCategoryPacket>()
				{
					Original =
					{
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Subject = ContactType?.Subject ?? string.Empty,
						Description = ContactType?.Description ?? string.Empty,
					},
				}
				.Create();
		}
	}
}
