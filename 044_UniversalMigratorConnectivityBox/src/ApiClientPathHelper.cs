namespace UniversalMigrator.Connectivity.Box;

public class ApiClientPathHelper : DisplayClass
{
	public required ApiClient ApiClient { get; init; }

	private MemoryCache FindOrCreateCache { get; }

	private AsyncLockPool<string> FindOrCreateLockPool { get; } = new();


	public ApiClientPathHelper()
	{
		// Every entry has size 1, so at most 1000 folder ids are cached per helper.
		MemoryCacheOptions Options = new()
		{
			SizeLimit = 1000,
			ExpirationScanFrequency = OneMinute,
		};

		FindOrCreateCache = new(Options);
	}

	public Task<string> CachedFindOrCreateFolderAsync(IEnumerable<string> Path, CancellationToken Token = default) =>
		CachedFindOrCreateFolderAsync(FolderEndpoint.RootId, Path, Token);

	public async Task<string> CachedFindOrCreateFolderAsync(string ParentId, IEnumerable<string> Path, CancellationToken Token = default)
	{
		string Ret = ParentId;

		// An empty path returns ParentId unchanged.
		if (Path.IsNotEmpty())
		{
			foreach (var PathPart in Path)
			{
				var SafePathPart = SafeFileName(PathPart);
				// Upper-casing the key makes names that differ only in case, under the same
				// parent, wait on the same lock.
				var Key = (Ret + "::" + SafePathPart).ToUpperInvariant();

				// The lock is released at the end of each iteration, so it covers one path step,
				// not the whole path.
				using var Lock = await FindOrCreateLockPool.LockAsync(Key, Token);

				// The found or created id becomes the parent for the next part.
				Ret = await CachedFindOrCreateFolderAsync(Ret, SafePathPart, Token);
			}
		}

		return Ret;
	}


	private async Task<string> CachedFindOrCreateFolderAsync(string ParentId, string PathPart, CancellationToken Token = default) =>
		await FindOrCreateCache.GetOrCreateAsync((ParentId, PathPart), async x => {

			// A size is required on every entry because the cache has a SizeLimit.
			x.SetSize(1);
			return await FindOrCreateFolderAsync(ParentId, PathPart, Token);
		} );

	public static string SafeFileName(string Input) => FileSystem.SafeFileName(Input);

	private bool FolderNamesMatch(FolderMini Input, string SafePathPart) =>
			CultureInfo.InvariantCulture.CompareInfo.Compare(
				string1: Input.Name,
				string2: SafePathPart,
				options: CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) is 0;

	private async Task<string> FindOrCreateFolderAsync(string ParentId, string PathPart, CancellationToken Token = default)
	{
		string? id = default;
		string? responseRawBody = default;

		// Possible outcomes of creating the folder:
		//    1. Create folder succeeds (HTTP 201 Created)
		//    2. Create folder fails because the name is in use ->
		//          If a folder holds the name -> use it
		//          If a file holds the name -> rename the file and try again
		//    3. Create folder is rate limited -> wait a second and try again

		var Retry = true;
		var RateLimited = false;

		do
		{
			Retry = false;
			RateLimited = false;

			try
			{
				var NewFolder = await ApiClient.BoxClient.Folders.CreateFolderAsync(
					requestBody: new(name: PathPart, parent: new(id: ParentId)),
					queryParams: new(),
					headers: new(),
					cancellationToken: Token);

				id = NewFolder.Id;
			}
			catch (BoxApiException boxApiException)
			{
				// Errors other than a name clash or a rate limit end the loop with a blank id.
				boxApiException.Ignore();

				// https://developer.box.com/reference/post-folders/#errors
				if (boxApiException.ResponseInfo.Code.AsText().Equals("item_name_in_use"))
				{
					// The raw body is kept so the conflicting item can be read below.
					responseRawBody = boxApiException.ResponseInfo.RawBody;
				}
				else if (boxApiException.ResponseInfo.Code.AsText().Equals("rate_limit_exceeded"))
				{
					Retry = true;
					RateLimited = true;
				}
			}
			catch (Exception Ex)
			{
				Ex.Ignore();
			}

			if (id.IsBlank() && responseRawBody.IsNotBlank())
			{
				try
				{
					var conflict =
						System.Text.Json.ConfiguredJsonSerializers.NamedEnums
							.Deserialize<ErrorJson>(responseRawBody)
							?.Context_Info?.Conflicts
							?.FirstOrDefault();

					// If the existing item is the right type, we're done!
					switch (conflict?.FolderMini?.Id)
					{
						// A folder already holds the name, so its id is used.
						case var Id when Id is not null:
						{
							id = Id;
							break;
						}
						// If not, the name conflicts with a file name. In this case
						// the conflicting file is renamed using its id +
						// .removetoconvertfoldertofile so the folder can be created
						// on the next attempt.
						case null when conflict?.FileFull is var File2 and not null:
						{
							// Variables
							var newFileName = File2.Name;
							// With no dot, "notes" becomes "notes.removetoconvertfoldertofile__" +
							// id + ".guid".
							var Parts = File2.Name.SplitDot(StringSplitOptions.RemoveEmptyEntries);

							// Unique Name with some word for the idea
							var GUIDName = ".removetoconvertfoldertofile__" + File2.Id + ".guid";

							// Append to the end if the file has no extension
							// Insert before the . if the file has an extension
							if (Parts.Length is 1)
								newFileName = newFileName + GUIDName;
							else
							{
								Parts[^2] = Parts[^2] + GUIDName;
								newFileName = Parts.JoinDot();
							}

							//Update file name
							await ApiClient.BoxClient.Files.UpdateFileByIdAsync(
								fileId: File2.Id,
								requestBody: new()
								{
									Name = newFileName
								},
								queryParams: new(),
								headers: new(),
								cancellationToken: Token);

							// Retry at once, since the name is now free.
							Retry = true;

							break;
						}
					}
				}
				catch
				{
				}
			}

			// Only rate-limited attempts wait a second before retrying.
			if (Retry && RateLimited)
				await SafeDelay.DelayAsync(OneSecond, Token);

		}
		while (Retry);

		// Any unresolved failure ends here, without a message.
		if(id.IsBlank())
			throw new InvalidOperationException();

		return id;
	}
}
