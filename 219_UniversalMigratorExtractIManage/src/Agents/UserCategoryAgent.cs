/*
 * Turns each cached user category into one UserCategoryPacket frame, but only when the
 * user-category include option is enabled; otherwise the conversion yields nothing. An active
 * category gets Current status and an inactive one gets Inactive.
 */
namespace UniversalMigrator.Extract.IManage.Agents;

internal class UserCategoryAgent
	: Agent<UserCategory, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		UserCategory Input,
		QueryExtractorInputContext InputContext)
	{
		var Id = AgentHelpers.GetUserCategoryId(Input.Id);

		if (Include_UserCategory.IsEnabled())
		{
			// Subject is built from Subject and ReferenceCode, in that order, after blank values
			// are filtered out.
			yield return new Frame<UserCategoryPacket>()
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Current : PacketStatus.Inactive,
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = new []{Input.Subject, Input.ReferenceCode}.WhereIsNotBlank().Coalesce()
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<UserCategory> GetItemsAsync(CancellationToken Token)
		=> Cache;

	public required UserCategoryCache Cache { protected get; init; }
}
