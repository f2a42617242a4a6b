/*
 * Maps each role from the role query to a user-category packet of kind RoleGroup, yielding nothing
 * when the user-category flag is off. The query object is returned unchanged as the async item
 * source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocuWare.Agents
{
	internal class RoleAgent : Agent<RoleJson, Include_Any>
	{
		public required Include_UserCategory Include_UserCategory { protected get; init; }

		public required RoleApiQuery Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
		{
			// The raw id is used as is, so every role with a null id shares the single
			// NotSpecified id.
			string RoleId = Input.Id ?? Untranslated.NotSpecified;

			if (FlagOptions.IsEnabled(Include_UserCategory))
				yield return
					new Frame<UserCategoryPacket>
					{
						Original =
						{
							Status = Input.Active ? PacketStatus.Active : PacketStatus.Deleted,
							Id = RoleId,
							Kind = Untranslated.RoleGroup,
							Subject = Input.Name ?? Untranslated.NotSpecified,
						},
						Source =
						{
							Content = SerializeToString(Input),
							View_Url = Context.ApiClient.GetUserManagementUri(),
						},
					}
					.Create();
		}

		protected override IAsyncEnumerable<RoleJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
