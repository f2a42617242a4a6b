/*
 * Maps each legacy contact category row to a ContactCategoryPacket when Include_ContactCategory is
 * enabled, copying over its id, reference code and description.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

internal class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( ContactCategory Input, QueryExtractorInputContext InputContext )
	{
		var ContactCategory_Id = GetContactCategoryId( Input.Id );
		{
			if( Include_ContactCategory.IsEnabled() )
			{
				// IsActive true gives PacketStatus.Active and false gives PacketStatus.Inactive,
				// so no other status is ever produced.
				PacketStatus status = Input.IsActive
				? PacketStatus.Active
				: PacketStatus.Inactive;
				yield return new ContactCategoryPacket().Create().WithSetup( ( ref f ) =>
				{
					f.Original.Status = status;
					f.Original.Id = ContactCategory_Id;
					f.Original.ReferenceCode = Input.ReferenceCode;
					f.Original.Description = Input.Description;
				} );
			}
		}
	}
}
