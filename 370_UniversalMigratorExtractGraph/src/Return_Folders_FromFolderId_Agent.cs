/*
 * Lists the folders directly inside one folder of a drive and yields a single result object
 * holding either those folders or the captured exception. The filter supplies both the drive id
 * and the folder id.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

class Return_Folders_FromFolderId_Agent: Return_Agent<Return_Folders_FromFolderId>
{
	public required Return_Folders_FromFolderId_Filter Filter
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<Object> InvokeInternalAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		ImmutableArray<DriveItem>? success = default;
		Exception? error = null;

		Return_Folders_FromFolderId_Results results;
		try
		{
			(String? DriveId, String? FolderId) = Filter.TryGetValue();

			// Both ids must be non-blank; otherwise no request is made, and the result carries
			// neither a list nor an error.
			if (DriveId.IsNotBlank() && FolderId.IsNotBlank())
			{
				List<DriveItem> Children = await ApiClient.Client.Drives [DriveId].Items [FolderId].Children.ListAsync (Token).ToListAsync (Token).DefaultAwait();
				// All children are fetched, then narrowed client-side to folders, so files never
				// appear in Success.
				success = Children.Where (x => x.IsFolder()).ToImmutableArray();
			}
		}
		catch (Exception ex)
		{
			error = ex;
		}
		finally
		{
			results = new Return_Folders_FromFolderId_Results{Success = success, Error = error};
		}
		
		yield return results;
	}
}
