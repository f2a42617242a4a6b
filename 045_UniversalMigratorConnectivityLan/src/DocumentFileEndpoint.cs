/*
 * Downloads a document's file in two requests. First it posts the document id to look up the
 * document's relative file path. Then it gets the file at that path as a temporary file. The
 * public DownloadAsync runs both steps in that order, because the file request needs the path that
 * the lookup returns. Each URI is built on the shard's runtime host from the firm code.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

/// <inheritdoc cref="DocumentPathEndpoint"/>
public class DocumentFileEndpoint
: TableEndpoint<DocumentFileJson>
{
	/// <returns>
	/// <list type="bullet">
	///		<item><inheritdoc cref="TemporaryFile.ClientId"/> = <see cref="StyloidApiClient.TemporaryFileClientId"/></item>
	/// </list>
	/// </returns>
	public async Task<TemporaryFile?> DownloadAsync(
		String FirmCode,
		Int64? PotentialId,
		CancellationToken Token = default)
	{
		// Stays null when the firm code is blank, when no id is given, or when no path comes back.
		TemporaryFile? ret = null;

		if(FirmCode.IsNotBlank() && PotentialId is { } Id)
		{
			ImmutableDictionary<Int64, DocumentPathJson?> Paths = await GetPathsAsync(FirmCode, ImmutableHashSet.Create(Id), Token);
			// Only the one requested id is sent. A null result here skips the download.
			String? RelativeFilePath = Paths.TryGetValue(Id)?.RelativeFilePath;

			if(RelativeFilePath is {})
				ret = await DownloadAsync(FirmCode, RelativeFilePath, Token);
		}

		return ret;
	}

	private async Task<TemporaryFile?> DownloadAsync(
		String FirmCode,
		String? RelativeFilePath,
		CancellationToken Token)
	{
		String Uri = ShardHostExtensions.AbsoluteUri(ApiClient.Shard.RuntimeHost, Constants.Html[1] + FirmCode + Constants.Html[2], [(Constants.urlParameterName[4], RelativeFilePath)]);
		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri);
		HttpResponseMessage Response = await ApiClient.BlobSender.SendAsync(Builder, Token);
		TemporaryFile ret = await Response.ReadSuccessAsTemporaryFileAsync(Token);

		return ret;
	}

	/// <inheritdoc cref="DocumentPathEndpoint.GetPathsAsync(String, ImmutableHashSet{Int64}, CancellationToken)"/>
	private async Task<ImmutableDictionary<Int64, DocumentPathJson?>> GetPathsAsync(
		String FirmCode,
		ImmutableHashSet<Int64> Ids,
		CancellationToken Token)
	{
		String Uri = ShardHostExtensions.AbsoluteUri(ApiClient.Shard.RuntimeHost, Constants.Html[1] + FirmCode + Constants.Html[3]);
		IHttpRequestMessageBuilder Builder
		=	ApiClient.AuthenticatedBuilder
			.HttpPost()
			.Uri(Uri)
			.JsonContent(new Dictionary<String, Object>
			{
			{Constants.urlParameterName[5], Ids.ToArray()}
			});

		ImmutableDictionary<Int64, DocumentPathJson?> ret
		=	(await base.AcceptJsonAsync<ImmutableArray<DocumentPathJson?>?>(ApiClient.DefaultSender, Builder, Token))
			.EmptyIfNull()
			.ToImmutableDictionary(x	=> x.DocumentId);

		return ret;
	}
}
