/*
 * Fetches one matter's comments, newest first and at most 200 in one GET, and stamps each comment
 * with the matter's id and uuid.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class CommentEndpoint
	: ListAllEndpoint<CommentJson>
{
	public required long? MatterId { get; init; }
	public required string MatterUuid { get; init; }

	public override async Task<ImmutableArray<CommentJson>> ListAsync(CancellationToken Token = default)
	{
		var Params = new UriParamBuilder();
		Params.Add("orderBy", "createDate");
		Params.Add("orderByDirection", "Descending");
		Params.Add("take", "200");

		var R = await GetJsonAsync<ItemsResponseJson<CommentJson>>("/api/integration/v6.3/matter/model/" + MatterUuid + "/comment/list", Params, Token);
		
		return Customize(R?.Items,CustomizeItem);
	}

	/// <summary>
	/// Each comment is copied with this endpoint's matter keys, so every returned comment carries
	/// the matter it was read for.
	/// </summary>
	protected CommentJson CustomizeItem(CommentJson Input)
		=> Input with
		{
			Matter_Id = MatterId,
			Matter_Uuid = MatterUuid
		};
}
