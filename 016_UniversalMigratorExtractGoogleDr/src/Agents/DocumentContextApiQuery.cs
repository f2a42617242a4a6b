/*
 * Builds the starting points of a Google Drive document tree from each configured content
 * selection, yielding one DocumentTreeContext per drive, personal drive root, folder or
 * shared-items search. GetValuesAsync walks the selections, dispatches each by its concrete type
 * to a matching GetRootsAsync overload, drops null results and yields the rest in order. Drive
 * roots are built by GetRootFromDriveAsync and the personal drive root by GetRootFromMyDriveAsync.
 * A single folder is resolved together with its ancestor chain through GetStackAsync. Shared items
 * become a deferred search query carrying a local filter and a per-item context adjustment.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Google.Agents;
using PermissionJson = UniversalMigrator.Connectivity.Google.PermissionJson;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

#region Delegates
using ApiResponseEnumerable = IAsyncEnumerable<DocumentTreeContext>;
#endregion
internal class DocumentContextApiQuery : ApiQuery<DocumentTreeContext>
{
	/// <summary>
	/// Each element read through TryGetValues drives one dispatch in GetValuesAsync.
	/// </summary>
	public required Authorization_Scope<ImmutableArray<Include_Content>?> Include_Content { get; init; }

	#region Methods
	protected override async ApiResponseEnumerable GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		foreach (var include in Include_Content.TryGetValues())
		{
			// Each selection's roots are fully buffered before any is yielded, so its API calls
			// finish, or fail, before the caller sees them; null roots from failed lookups are
			// removed here.
			var values = await
				GetRootsAsync(ApiClient, include, Token)
				.WhereIsNotNull()
				.ToListAsync(Token).DefaultAwait();

			foreach (var value in values)
			{
				yield return value;
			}
		}
	}
	private ApiResponseEnumerable GetRootsAsync(
		ApiClient ApiClient,
		Include_Content Input,
		CancellationToken Token)
	{
		// An unrecognised selection type yields no roots instead of throwing.
		return Input switch
			{
				Include_Content_FromOrganizationDrives x_ => GetRootsAsync(ApiClient, x_, Token),
				Include_Content_FromMyDrives x_ => GetRootsAsync(ApiClient, x_, Token),
				Include_Content_FromMyDrive x_ => GetRootsAsync(ApiClient, x_, Token),
				Include_Content_FromDriveId x_ => GetRootsAsync(ApiClient, x_, Token),
				Include_Content_FromFolderId x_ => GetRootsAsync(ApiClient, x_, Token),
				Include_Content_FromShares x_ => GetRootsAsync(ApiClient, x_, Token),
				_ => AsyncEnumerable.Empty<DocumentTreeContext>(),
			};
	}
	private async IAsyncEnumerable<DocumentTreeContext> GetRootsAsync(
		ApiClient ApiClient,
		Include_Content_FromOrganizationDrives Input,
		CancellationToken Token)
	{
		// Drives are listed with domain admin access, and each listed drive becomes one root.
		var values = await
			ApiClient.DriveQuery
			.GetQuery([ArgRequests.AllFields, ArgRequests.UseDomainAdminAccess(true)])
			.ToListAsync(Token).DefaultAwait();

		foreach (var value in values)
		{
			yield return
				await GetRootFromDriveAsync(ApiClient, value, Token).DefaultAwait();
		}
	}
	private async IAsyncEnumerable<DocumentTreeContext> GetRootsAsync(
		ApiClient ApiClient,
		Include_Content_FromMyDrives Input,
		CancellationToken Token)
	{
		// Drives are listed without admin access; the personal drive root is appended after them,
		// so it always comes last.
		var values = await
			ApiClient.DriveQuery
			.GetQuery([ArgRequests.AllFields, ArgRequests.UseDomainAdminAccess(false)])
			.ToListAsync(Token).DefaultAwait();

		foreach (var value in values)
		{
			yield return
				await GetRootFromDriveAsync(ApiClient, value, Token).DefaultAwait();
		}
		yield return
			await GetRootFromMyDriveAsync(ApiClient, Token).DefaultAwait();
	}
	private async IAsyncEnumerable<DocumentTreeContext> GetRootsAsync(
		ApiClient ApiClient,
		Include_Content_FromMyDrive Input,
		CancellationToken Token)
    {
		yield return
			await GetRootFromMyDriveAsync(ApiClient, Token).DefaultAwait();
	}
	private async IAsyncEnumerable<DocumentTreeContext> GetRootsAsync(
		ApiClient ApiClient,
		Include_Content_FromDriveId Input,
		CancellationToken Token)
	{
		// A blank drive id yields nothing.
		if (Input.Drive_Id.IsNotBlank())
		{
			var output =
				await ApiClient.DriveItem(Input.Drive_Id)
				.GetAsync([ArgRequests.AllFields], Token).DefaultAwait();

			yield return
				await GetRootFromDriveAsync(ApiClient, output, Token).DefaultAwait();
		}
	}
	private async IAsyncEnumerable<DocumentTreeContext> GetRootsAsync(
		ApiClient ApiClient,
		Include_Content_FromFolderId Input,
		CancellationToken Token)
	{
		string? folderId = null;
		DriveJson? driveMetadata = null;
		string? driveId = null;
		var parentRequests = ImmutableArray<ArgRequest>.Empty;

		if (Input.Folder_Id.IsNotBlank())
		{
			// Without a drive id the folder is treated as part of the personal drive: the root
			// entry's id becomes the stop point for the ancestor walk, and Drive stays null.
			if (Input.Drive_Id.IsBlank())
			{
				parentRequests = [ ArgRequests.AllFields ];

				var output =
					await ApiClient.DriveEntryItem(DriveEntryIds.Root)
					.GetAsync([ArgRequests.AllFields], Token).DefaultAwait();

				folderId = output?.Id;
				driveId = VirtualDriveIds.MyDrive;
			}
			else
			{
				// With a drive id, every lookup is scoped to that drive, and the walk stops at the
				// entry whose id equals the drive id.
				parentRequests = ImmutableArray.Create(
					ArgRequests.AllFields,
					ArgRequests.SearchDriveId(Input.Drive_Id));

				folderId = Input.Drive_Id;
				driveId = Input.Drive_Id;

				var output =
					await ApiClient.DriveItem(driveId)
					.GetAsync(parentRequests, Token).DefaultAwait();

				driveMetadata = output;
			}

			var folder =
				await ApiClient.DriveEntryItem(Input.Folder_Id)
				.GetAsync(parentRequests, Token).DefaultAwait();

			// If the folder lookup returns null, no root is yielded.
			if (folder is not null)
			{
				var folderStack =
					await GetStackAsync(ApiClient, folder, folderId, parentRequests, Token).DefaultAwait();

				// The stack already ends with the folder itself, so for Root > A > B with B
				// requested the path is ["A", "B"]; a missing name becomes StringOption.None.
				var documentPath =
					folderStack
					.Select(x => x.Name ?? StringOption.None)
					.ToImmutableArray();
				
				yield return
					new(ApiClient)
					{
						Content = folder,
						ObjectPath = [.. folderStack, folder],
						Query = null,
						Query_Args = null,
						Query_LocalFilter = null,
						Drive = driveMetadata,
						Drive_Override_Id = driveId,
						FolderPath = documentPath,
						Folder = folder,
						File = null,
						File_Override_Extension = null,
						Version = null,
						Version_DisplayOrder = null,
						Version_Override_DownloadId = null,
						Version_Override_MimeType = null,
					};
			}
		}
	}

	/// <summary>
	/// Walks upward from Input by following only the first parent of each entry, adding each entry
	/// at the front so the list runs from the topmost ancestor down to Input. The walk stops on a
	/// null lookup, on the entry whose id equals RootId (that entry is excluded), on a non-folder,
	/// or when no non-blank parent exists. For B under A under root it returns [A, B]; a non-folder
	/// Input gives an empty list.
	/// </summary>
	private async Task<LinkedList<DriveEntryJson>> GetStackAsync(
		ApiClient ApiClient,
		DriveEntryJson Input,
		string? RootId,
		ImmutableArray<ArgRequest> SearchArgs,
		CancellationToken Token)
	{
		var ret = new LinkedList<DriveEntryJson>();
		var ptr = Input;
		// When RootId is null, only a missing parent or a failed lookup ends the walk.
		while (ptr is not null && ptr.Id != RootId && ptr.IsFolder())
		{
			ret.AddFirst(ptr);

			var parent = ptr.Parents?.FirstOrDefault();

			if (parent?.IsNotBlank() ?? false)
			{
				ptr =
					await ApiClient.DriveEntryItem(parent)
					.GetAsync(SearchArgs, Token).DefaultAwait();
			}
			else
			{
				ptr = null;
			}
		}
		return ret;
	}
	private async IAsyncEnumerable<DocumentTreeContext> GetRootsAsync(
		ApiClient ApiClient,
		Include_Content_FromShares Input,
		CancellationToken Token)
	{
		// No API call is made here; the single context yielded carries a search for items shared
		// with the current user across all drives.
		var fileRequest =
			SearchBuilder.AllAreTrue(
				[SearchBuilder.SharedWithMe_IsEqualTo(true)]
				);

		yield return
			new(ApiClient)
			{
				Content = fileRequest,
				ObjectPath = [Input],
				Query = fileRequest,
				Query_Args = ImmutableArray.Create(
					ArgRequests.SearchScope(SearchScope.AllDrives),
					ArgRequests.IncludeItemsFromAllDrives(true),
					ArgRequests.SupportsAllDrives(true)
					),
				Query_LocalFilter =
					x => x.Parents.EmptyIfNull().IsEmpty(),
				Query_PrepareContext =
					(x, y) =>
					{
						// The folder segment for a shared item comes from the sharing user, else
						// the first owner, else the last modifier. Their name and email are
						// combined into one segment, so shared items are grouped under one folder
						// per user.
						var user =
							y.SharingUser
							?? y.Owners.EmptyIfNull().FirstOrDefault()
							?? y.LastModifyingUser;

						var userPath =
							Frame.AggregateId(
								user?.DisplayName ?? StringOption.None,
								user?.EmailAddress ?? StringOption.None);

						return x with
						{
							FolderPath = x.FolderPath.Add(userPath),
						};
					},
				Drive = null,
				
				Drive_Override_Id = VirtualDriveIds.Shares,
				FolderPath = [],
				Folder = null,
				File = null,
				File_Override_Extension = null,
				Version = null,
				Version_DisplayOrder = null,
				Version_Override_DownloadId = null,
				Version_Override_MimeType = null,
			};
	}

	/// <summary>
	/// A null drive gives a null root, which GetValuesAsync discards; otherwise the drive's own id
	/// becomes Drive_Override_Id and no folder is set.
	/// </summary>
	private async Task<DocumentTreeContext?> GetRootFromDriveAsync(
		ApiClient ApiClient,
		DriveJson? Input,
		CancellationToken Token)
	{
		DocumentTreeContext? ret = null;

		if (Input is not null)
		{
			ret = new(ApiClient)
			{
				Content = Input,
				ObjectPath = [Input],
				Query = null,
				Query_Args = null,
				Query_LocalFilter = null,
				Drive = Input,
				Drive_Override_Id = Input.Id,
				FolderPath = [],
				Folder = null,
				File = null,
				File_Override_Extension = null,
				Version = null,
				Version_DisplayOrder = null,
				Version_Override_DownloadId = null,
				Version_Override_MimeType = null,
			};
		}
		return ret;
	}
	/// <summary>
	/// Fetches the personal root entry and uses it as both Content and Folder under the virtual
	/// personal drive id; a failed lookup gives null.
	/// </summary>
	private async Task<DocumentTreeContext?> GetRootFromMyDriveAsync(
		ApiClient ApiClient,
		CancellationToken Token)
	{
		DocumentTreeContext? ret = null;

		var output =
			await ApiClient.DriveEntryItem(DriveEntryIds.Root)
			.GetAsync([ArgRequests.AllFields], Token).DefaultAwait();

		if (output is not null)
		{
			ret = new(ApiClient)
			{
				Content = output,
				ObjectPath = [output],
				Query = null,
				Query_Args = null,
				Query_LocalFilter = null,
				Drive = null,
				Drive_Override_Id = VirtualDriveIds.MyDrive,
				FolderPath = [],
				Folder = output,
				File = null,
				File_Override_Extension = null,
				Version = null,
				Version_DisplayOrder = null,
				Version_Override_DownloadId = null,
				Version_Override_MimeType = null,
			};
		}
		return ret;
	}
	#endregion
}
