namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// Accesses the case pacer resource
/// <c>RecordFile</c>
/// with
/// <c>RecordFileId</c>,
/// <c>FileName</c>,
/// <c>UploadedAt</c>,
/// <c>FileLength</c>,
/// <c>RecordFolderId</c>,
/// <c>Url</c>,
/// <c>PublicUrl</c>, and
/// <c>Modified</c>.
/// </summary>
public class RecordFileEndpoint : QueryEndpoint<RecordFileJson>
{
	protected override string GetDefaultPath()
		=> @"RecordFile";

	public async Task<TemporaryFile> DownloadAsync(long Id, CancellationToken Token = default)
	{
		// Fetches RecordFile/{Id} on the shard's V1 host with an authenticated GET, apart from the
		// query path.
		var Response = await AcceptResponseAsync(ApiClient.DefaultSender, ApiClient.AuthenticatedBuilder.HttpGet().Uri(ApiClient.Shard.V1Host.AbsoluteUri($@"RecordFile/{Id}")), Token)
			.DefaultAwait();

		// The response is disposed once the body has been copied, or when reading fails.
		using (Response)
		{
			// Non-success responses fail in ReadSuccessAsTemporaryFileAsync; the caller owns the
			// returned file.
			return await Response
				.ReadSuccessAsTemporaryFileAsync(Token)
				.DefaultAwait();
		}
	}
}
