namespace UniversalMigrator.Connectivity.RocketMatter;

public class TagEndpoint : Endpoint<long, TagJson>
{
	public override async IAsyncEnumerable<TagJson> ListAsync(bool? ThrowOnException = default, CancellationToken Token = default)
	{
		string Url = Urls.Tags;
		var AdditionalOptions = new Dictionary<string, string>()
		{
			//	This line indicates that only note activity tags should be brought through
			["ActivityKindRLID"] = "7",
		};
		var ListTagsResponse = await ApiClient.SendResponseAsync<TagResponseJson>(
			HttpMethod.Post,		//	By
			Url,					//	Url
			AdditionalOptions,		//	Request
			ThrowOnException,		//	ThrowOnException
			Token);					//	Token
		//	Set up for iteration
		foreach (TagJson TagJson in ListTagsResponse?.Tags.EmptyIfNull() ?? [])
			yield return TagJson;
	}
	
	public override async Task<TagJson?> SelectAsync(long Id, bool? ThrowOnException = default, CancellationToken Token = default)
	{
		// Fetches the whole tag list for each lookup and returns null when no tag has this id.
		return await ListAsync(ThrowOnException, Token).Where(x => x.Id == Id).FirstOrDefaultAsync(Token);
	}
}
