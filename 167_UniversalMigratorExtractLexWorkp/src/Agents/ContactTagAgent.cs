/*
 * Converts each contact tag from the ContactTagQuery cache into a single contact category packet,
 * emitted only when the contact category include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class ContactTagAgent : Agent<ContactTagJson, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	public required ContactTagQuery Cache { protected get; init; }

	public required GroupUserCache_ByName UserApiCache_ByName { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactTagJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		string tagId = GetContactTagId(Input.Id);

		if (Include_ContactCategory.IsEnabled())
		{
			{
				// The tag names its creator rather than giving an ID, so the user ID is looked up
				// through the by-name user cache; only the update time is taken from the tag, and
				// no creation time is set.
				Frame<ContactCategoryPacket> add = new Frame<ContactCategoryPacket>()
				{
					Original =
					{
						Status = GetStatus(Input.Status),
						Id = tagId,
						Subject = Input.Name!,
						Created =
						{
							By = PolymorphicIds.FromUser(GetUserId_FromName(Input.CreatedBy, UserApiCache_ByName)),
						},
						Updated =
						{
							At = Input.LastUpdated,
						},
					},

					Source =
					{
						Content = SerializeToString(Input),
						View_Url = GetViewUrl(Input),
					},
				}.Create();

				yield return add;
			}
		}
	}

	protected override IAsyncEnumerable<ContactTagJson> GetItemsAsync(CancellationToken Token)
	{
		IAsyncEnumerable<ContactTagJson> ret = Cache;

		return ret;
	}
}
