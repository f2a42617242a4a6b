/*
 * Lists the folders that sit directly under a drive's root folder through the Graph client and
 * returns them as one result object. The filter supplies the drive id. Any exception from the
 * lookup or the request is captured into the result instead of being thrown, and one result is
 * yielded.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

class Return_Folders_FromDriveId_Agent: Return_Agent<Return_Folders_FromDriveId>
{
	public required Return_Folders_FromDriveId_Filter Filter
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<Object> InvokeInternalAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		ImmutableArray<DriveItem>? success = default;
		Exception? error = null;

		Return_Folders_FromDriveId_Results results;
		try
		{
			if (Filter.TryGetValue() is { } DriveId && DriveId.IsNotBlank())
			{
				List<DriveItem> Children = await ApiClient.Client.Drives [DriveId].Items [DriveItems.RootFolderId].Children.ListAsync (Token).ToListAsync (Token).DefaultAwait();
				success = Children.Where (x => x.IsFolder()).ToImmutableArray();
			}
		}
		catch (Exception ex)
		{
			error = ex;
		}
		finally
		{
			// The result is built in finally so that Success and Error are always set together;
			// with a missing or blank drive id, both stay null.
			results = new Return_Folders_FromDriveId_Results{Success = success, Error = error};
		}
		
		yield return results;
	}
}
