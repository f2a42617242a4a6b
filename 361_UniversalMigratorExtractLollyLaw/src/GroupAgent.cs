/*
 * Converts each group returned by the group API query into a user category packet, when that
 * include is enabled. The packet carries a status from the group, a derived id, the group name as
 * its subject, and the serialized group as source content with a view URL and metadata.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class GroupAgent:
	Agent<GroupJson, Include_Any> {

	public required Include_UserCategory Include_UserCategory { protected get; init; }
	public required GroupApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext) {
		string sId = AgentHelpers.GetGroupId(Input.Id);

		if (Include_UserCategory.IsEnabled()) {
			// The status comes from the group itself through GetPacketStatus, not from the include
			// setting.
			PacketStatus oPacketStatus = Input.GetPacketStatus();

			Frame<UserCategoryPacket> oPacket = new();
			oPacket.Original.Status = oPacketStatus;
			oPacket.Original.Id = sId;
			// The subject falls back to "(missing)" when the group has no name.
			oPacket.Original.Subject = Input.Name ?? "(missing)";
			oPacket.Source.Content = Serialize(Input);
			oPacket.Source.View_Url = GetViewUrl(Input);
			yield return oPacket.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token) => Cache;

}
