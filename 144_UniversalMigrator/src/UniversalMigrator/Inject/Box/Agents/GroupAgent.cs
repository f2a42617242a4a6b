/*
 * Maps each user-category packet to a Box group. It reuses the first group in the Cache query
 * whose name text equals the packet's Subject, and creates a group with that name otherwise.
 */
#nullable enable
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Inject.Box.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Storage;

using static UniversalMigrator.Storage.FrameFiltering_WhereParentIn_1;

internal class GroupAgent : Agent<
	UserCategoryPacket,
	GroupFull,
	Include_UserCategory>
{
	public required GroupApiQuery Cache { protected get; init; }

	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

	protected override async Task<GroupFull?> InjectItemAsync(Frame<UserCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		GroupFull? ret = null;
		// A blank Subject skips both the lookup and the creation, so null is returned for that
		// packet.
		if (ret is null && Input.Final.Subject.IsNotBlank())
		{
			ret = await Cache.Where(x => x.Name.AsText().Equals(Input.Final.Subject)).FirstOrDefaultAsync();
		}
		if (ret is null && Input.Final.Subject.IsNotBlank())
		{
			var name = Input.Final.Subject;
			ret = await AgentContext.ApiClient.BoxClient.Groups.CreateGroupAsync(
				new CreateGroupRequestBody(name));
		}
		return ret;
	}
}
