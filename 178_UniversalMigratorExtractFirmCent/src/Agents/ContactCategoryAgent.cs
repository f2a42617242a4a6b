/*
 * Turns cached contact-role records into contact category packets, one per record, but only while
 * the contact category include setting is enabled; otherwise nothing is yielded. The packet Id
 * comes from ContactRoleId applied to the role name, and the status follows the role's active and
 * deleted flags.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Concerns;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ContactCategoryAgent : Agent<ContactRoleJson, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	public required ContactRoleApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRoleJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = ContactRoleId(Input.Name);

		if (this.Include_ContactCategory.IsEnabled())
		{
			PacketStatus Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Out_Of_Service;

			// Deleted wins over the active flag, so a deleted role is Deactivated whether it was
			// active or not.
			if (Input.IsDeleted)
			{
				Status = PacketStatus.Deactivated;
			}

			Frame<ContactCategoryPacket> Frame = new()
			{
				Original =
				{
					Status = Status,
					Id = Id,
					Subject = Input.Name.Coalesce(),
				},
			};

			yield return Frame.Create();
		}
	}

	/// <summary>
	/// Items come straight from the injected cache, which is enumerated as the async source.
	/// </summary>
	protected override IAsyncEnumerable<ContactRoleJson> GetItemsAsync(CancellationToken Token)
		=> this.Cache;
}
