/*
 * Walks each connected account's folder tree and streams contexts for users, folder listings and
 * folder items. GetItemsAsync seeds a shared stack with the user contexts. For each context it
 * yields, it pushes a root-folder listing if the context is a user and a child-folder listing if
 * it is a folder, and keeps running merged passes while the stack still holds listings. Each
 * context carries its client, the user id, its parent content and the folder and object paths
 * built so far.
 */
namespace UniversalMigrator.Extract.Vimeo.Agents;

partial class DocumentFileAgent
{
	protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync(
		CancellationToken Token)
	{
		// Nothing is produced unless a default client and a default user with a numeric id are
		// present; otherwise the sequence is empty.
		if (ApiClients.DefaultClient is not null &&
			ApiClients.DefaultUser is UserJson user_when_default &&
			user_when_default.Id is Int64 user_when_default_id)
		{
			var stack = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>
			{
				ExtractUsersAsync(ApiClients, Token)
			};

			while (stack.Any())
			{
				await foreach (var item in stack
					.GetConsumingEnumerable()
					.MergeAsync(() => AgentConcurrency.WebRequests)
					.WhereIsNotNull())
				{
					yield return item;

					switch (item.Content)
					{
						case UserJson user_when:
							stack.Add(ExtractRootFolderAsync(item, Token));
							break;

						case FolderJson folder_when:
							stack.Add(ExtractChildFolderAsync(item, folder_when, Token));
							break;

						case Exception exception_when:
							break;
					}
				}
			}
		}
	}


	async IAsyncEnumerable<DocumentFileContext> ExtractUsersAsync(
		ApiClientInfoResults ApiClients,
		CancellationToken Token)
	{
		// Contexts are collected into a list first because C# forbids yield return inside a try
		// block that has a catch; a failure midway still yields the users gathered before it.
		var items = new List<DocumentFileContext>();

		try
		{
			foreach (var (ApiClient, User) in ApiClients.ByClient)
			{
				var item = new DocumentFileContext(ApiClient)
				{
					ApiClient = ApiClient,
					UserId = User.Id,
					User = User,

					Content = User,
					Parent = null,

					FolderPath = [],
					ObjectPath = [],
				};

				items.Add(item);
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}

		foreach (var item in items)
		{
			yield return item;
		}
	}

	IAsyncEnumerable<DocumentFileContext> ExtractRootFolderAsync(
		DocumentFileContext Context,
		CancellationToken Token)
	{
		var folders = Context.ApiClient.RootFolder(Context.UserId);

		return ExtractFolderAsync(Context, folders, Token);
	}

	IAsyncEnumerable<DocumentFileContext> ExtractChildFolderAsync(
		DocumentFileContext Context,
		FolderJson Folder,
		CancellationToken Token)
	{
		var folders = Context.ApiClient.ChildFolder(Context.UserId, Folder.Id);

		return ExtractFolderAsync(Context, folders, Token);
	}

	async IAsyncEnumerable<DocumentFileContext> ExtractFolderAsync(
		DocumentFileContext Context,
		FolderEndpointBase Folders,
		CancellationToken Token)
	{
		var items = new List<FolderItemJson>();

		Exception? exception = null;

		try
		{
			items = await Folders.GetQueryAsync().ToListAsync(Token);
		}
		catch (Exception ex)
		{
			ex.Ignore();

			exception = ex;
		}

		// The listed context itself comes out first, carrying the caught exception or null, before
		// any of its children.
		var result = Context.WithError(exception);

		yield return result;

		foreach (var item in items)
		{
			// A folder is named by its Name, or by its id when Name is blank: Name "" and Id 42
			// give the segment "42".
			var folderName =
				item is FolderJson Folder_when
				? new[] { Folder_when.Name, $"{Folder_when.Id}" }.WhereIsNotBlank().Coalesce()
				: null;

			// Only folders extend FolderPath; other items keep their parent's path, so they sit in
			// the folder that listed them.
			var folderPath =
				folderName is not null
				? [.. Context.FolderPath, folderName]
				: Context.FolderPath;

			var result2 = Context with
			{
				Content = item,
				Parent = Context.Content,
				ObjectPath = Context.ObjectPath.Add(item),
				FolderPath = folderPath
			};

			yield return result2;
		}
	}
}
