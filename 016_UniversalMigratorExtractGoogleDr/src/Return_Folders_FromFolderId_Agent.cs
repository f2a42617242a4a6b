/*
 * Lists the direct subfolders of one folder named by the filter, optionally within a shared drive,
 * and yields a single result holding either the folders or the exception raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Extract.GoogleDrive.Agents;

namespace UniversalMigrator.Extract.GoogleDrive
{
	/// <summary>
	/// Summary: Retrieves all subfolders from a folder in Google Drive.
	/// </summary>
	internal class Return_Folders_FromFolderId_Agent : Return_Agent<Return_Folders_FromFolderId>
	{
		public required Return_Folders_FromFolderId_Filter Return_Folders_FromFolderId_Filter { protected get; init; }

		protected async override IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token)
		{
			ImmutableArray<DriveEntryJson>? Results =
				default;

			Exception?
				Exception =
					default;

			try
			{
				// If the filter gives no reference with a FolderId, or that id is blank, no query
				// is sent and the result has neither folders nor an error.
				switch (Return_Folders_FromFolderId_Filter.TryGetValue())
				{
					case
						{
							FolderId: String FolderId
						} Reference:
						switch (FolderId.IsNotBlank())
						{
							case true:
								List<ArgRequest>
									ArgRequests =
										[];

									string
										ParentId =
											FolderId;

								// A non-blank DriveId scopes the search to that drive and rebuilds
								// the parent id from the folder and drive ids; a null or blank
								// DriveId keeps the plain folder id.
								switch (Reference.DriveId)
								{
									case { } DriveId when DriveId.IsNotBlank():
										ArgRequests.Add(Connectivity.Google.ArgRequests.SearchDriveId(DriveId));
										ParentId = DriveEntryIds.GetId(ParentId, DriveId);
										break;
								};

								ArgRequests.Add(Connectivity.Google.ArgRequests.AllFields);

								// Matching both the parent id and the folder MIME type returns
								// only folders that sit directly under ParentId, not files or
								// deeper descendants.
								ArgRequests.Add
								(
									Connectivity.Google.ArgRequests.Search
									(
										new SearchCriteria[]
										{
											SearchBuilder.ParentId_Equals(ParentId),
											SearchBuilder.MimeType_IsFolder()
										}
									)
								);

								// The query is read in full before the array is built; an
								// exception here or while building arguments is caught below.
								Results =
									(
										await ApiClient.DriveEntryQuery.GetQuery
										(
											ArgRequests
										)
										.ToListAsync(Token)
										.DefaultAwait()
									)
									.ToImmutableArray();
								break;
						};
						break;
				};
			}
			catch (Exception Where)
			{
				Exception =
					Where;
			};

			// Exactly one result is yielded, whichever branch ran.
			yield return
				new Return_Folders_FromFolderId_Results()
				{
					Success =
						Results,
					Error =
						Exception
				};
		}
	}
}
