/*
 * Turns cached lookup codes of the contacts category into contact category packets. GetItemsAsync
 * filters the category cache, and ConvertItemAsync maps each code to one packet carrying its
 * subject and updating user, or to nothing when the contact category include is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;


internal class ContactCategoryAgent: Agent<LookUpCode, Include_Any>
{
	public required Include_ContactCategory	Include_ContactCategory	{ protected get; init; }
	public required LookUpCodeCache_ByLookUpCodeCategory	Categories	{ protected get; init; }
	public required UserCache_ByUserName	Users	{ protected get; init; }

	protected override async IAsyncEnumerable<object>	ConvertItemAsync(LookUpCode Input, QueryExtractorInputContext InputContext)
	{
		var	Id	= GetLookUpCodeId(Input.Id);

		if (Include_ContactCategory.IsEnabled())
		{
			Frame<ContactCategoryPacket>	Output	= new()
			{
				Original =
				{
					Id		= Id,
					Subject	= Input.Subject,
					Updated	=
					{
						By	= PolymorphicIds.FromUser(GetUserId_ByUserName(Users, Input.UpdatedBy_Username))
					}
				}
			};
			yield return Output.WithMeta(Input, TargetTimeZone).Create();
		}
	}

	protected override IAsyncEnumerable<LookUpCode>	GetItemsAsync(CancellationToken Token)
		=> Categories.Where(x => x.LookUpCodeCategory == LookUpCodeCategory.ContactsCategory);
}
