/*
 * Maps each user from the user cache to one user packet when the user flag is on, and to nothing
 * otherwise. The cache is returned unchanged as the async item source, and each packet carries the
 * whole serialized user as its source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocuWare.Agents
{
	internal class UserAgent : Agent<UserJson, Include_Any>
	{
		public required Include_User Include_User { protected get; init; }

		public required UserApiCache Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
		{
			string UserId = GetUserId(Input.Id);

			if (FlagOptions.IsEnabled(Include_User))
				yield return
					new Frame<UserPacket>
					{
						Original =
						{
							Status = Input.Active ? PacketStatus.Active : PacketStatus.Deleted,
							Id = UserId,
							ReferenceCode = Input.DbName ?? Untranslated.NotSpecified,
							FullName = Input.Name ?? Untranslated.NotSpecified,
							FirstName = Input.FirstName ?? Untranslated.NotSpecified,
							LastName = Input.LastName ?? Untranslated.NotSpecified,
							UserName = Input.DbName ?? Untranslated.NotSpecified,
							Email = Input.Email ?? Untranslated.NotSpecified,
						},
						Source =
						{
							Content = SerializeToString(Input),
							View_Url = Context.ApiClient.GetUserManagementUri(),
						},
					}
					.Create();
		}

		protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
