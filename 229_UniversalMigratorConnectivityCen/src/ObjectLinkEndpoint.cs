/*
 * Links child object instances to parents through a server-side result set. The parent IDs are
 * first posted to create a result set, and the returned ID is then posted with the child IDs to a
 * link call. The single-ID overloads wrap their argument in a one-element array and delegate to
 * the list versions.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public class ObjectLinkEndpoint : Endpoint
{
	public Task LinkItemsAsync(string ParentInstanceId, string ChildInstanceId, CancellationToken Token = default(CancellationToken))
	{
		return LinkItemsAsync(new string[1] { ParentInstanceId }, new string[1] { ChildInstanceId }, Token);
	}

	public async Task LinkItemsAsync(IEnumerable<string> ParentInstanceIds, IEnumerable<string> ChildInstanceIds, CancellationToken Token = default(CancellationToken))
	{
		string resultSetId = await CreateResultSetAsync(ParentInstanceIds, Token).DefaultAwait();
		await LinkResultSetAsync(resultSetId, ChildInstanceIds, Token).DefaultAwait();
	}

	public Task LinkResultSetAsync(string ParentResultSetId, string ChildInstanceId, CancellationToken Token = default(CancellationToken))
	{
		return LinkResultSetAsync(ParentResultSetId, new string[1] { ChildInstanceId }, Token);
	}

	public async Task LinkResultSetAsync(string ParentResultSetId, IEnumerable<string> ChildInstanceIds, CancellationToken Token = default(CancellationToken))
	{
		// Nulls, blank IDs and duplicates are dropped, so ["x","x",""] becomes ["x"]; an empty
		// list or a blank parent result set ID skips the request.
		List<string> list = ChildInstanceIds.EmptyIfNull().WhereIsNotBlank()
			.Distinct()
			.ToList();
		if (ParentResultSetId.IsNotBlank() && list.Any())
		{
			List<KeyValuePair<string, string>> query = new List<KeyValuePair<string, string>> {
				KeyValuePair.Create(a.bd.azh(), ParentResultSetId)
			};
			// Every child is added as its own query pair under the same key, so two children give
			// two repeated parameters.
			foreach (string item in list)
			{
				query.Add(KeyValuePair.Create(a.bd.azy(), item));
			}
			await (await base.ApiClient.GetResponseAsync(base.ApiClient.DefaultSender, ShardHostExtensions.AbsoluteUri(base.ApiClient.Shard.ApiHost, a.bd.azx()), query, base.ApiClient.HttpRequestMessageBuilder.HttpPost(), Token).DefaultAwait()).Content.ReadAsStringAsync(Token).DefaultAwait();
		}
	}

	public async Task<string> CreateResultSetAsync(IEnumerable<string> InstanceIds, CancellationToken Token = default(CancellationToken))
	{
		string @as = ShardHostExtensions.AbsoluteUri(base.ApiClient.Shard.ApiHost, a.bd.azw());
		// Parent IDs get the same cleanup as children, are wrapped as the JSON body, and the reply
		// is read as the new result set ID.
		global::b<List<string>> by = new global::b<List<string>>(InstanceIds.EmptyIfNull().WhereIsNotBlank().Distinct()
			.ToList());
		return await base.ApiClient.GetJsonAsync<string>(base.ApiClient.DefaultSender, @as, null, base.ApiClient.HttpRequestMessageBuilder.HttpPost().JsonContent(by), Token).DefaultAwait();
	}
}
