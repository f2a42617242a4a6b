/*
 * Extracts document file versions from the file query. For each record it builds a version packet
 * that carries folder and category references, attaches downloaded content only when the record's
 * category resolves in the category cache, and yields the packet. When the latest-version option
 * is also on, it requests the latest version link and forwards any error frames reported for that
 * request. The last error description is logged afterward.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

internal class DocumentFileAgent : Agent<DocumentFileJson, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	public required DocumentFileApiQuery Cache { protected get; init; }
	public required DocumentCategoryApiCache Categories { protected get; init; }
	public required DocumentFolderApiCache Folders { protected get; init; }

	/// <summary>
	/// Items run in parallel only up to the web-request limit, because each item may download a
	/// blob and call the network.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, QueryExtractorInputContext InputContext, UniversalMigrator.Connectivity.CloudLex.ApiClient ApiClient)
	{
		var DocumentCategoryId = GetDocumentCategoryId(Input.Document_Category_Id);
		if (this.Include_DocumentFile.IsEnabled())
		{
			var Packet = new Frame<DocumentVersionPacket>
			{
				Item =
				{
					Id = $"{Input.Id}_{Input.Version_No}",
					Version = int.Parse(Input.Version_No),
					Is_Starting = Input.Version_No == "1"
				},
				ReferencesItem =
				{
					DocumentFolderId = GetDocumentFolderId(Input.Document_Folder_Id),
					CategoryId = Input.Document_Category_Id is string CategoryId
						? (this.Categories[CategoryId] is DocumentCategoryJson Category
							? Category.Doc_Category_Name.AsOptional()
							: default)
						: default
				},
				Original = Input.ToOriginalPacket(),
				Source =
				{
					Content = Input.Serialize(),
					View_Url = GetViewUrl(Input)
				}
			};
			if (this.Include_DocumentFileVersion_Latest.IsEnabled())
			{
				Packet.Item.Is_Current = Packet.Item.Version == 1;
			}
			// The download is made only when the category id is present and found in the category
			// cache. Otherwise no content or extension is attached.
			var DownloadedFile = Input.Document_Category_Id is string RawCategoryId && this.Categories[RawCategoryId] is DocumentCategoryJson DocumentCategory
				? await ApiClient.Blob.DownloadDocumentAsync(Input.Id)
				: default(TemporaryFile);
			if (this.Include_DocumentContent_CachePath.IsEnabled())
			{
				Packet.Item.File_Name = Input.File_Name.AsOptional();
			}
			if (DownloadedFile != null)
			{
				Packet.Item.Content = await DownloadedFile.File.OpenReadAsync();
				Packet.Item.Extension = DownloadedFile.File.GetExtension();
			}
			// Only a status of exactly 1 marks the file as checked out.
			Packet.Item.Check_Out.IsChecked_Out = Input.Check_Out_Status == 1;
			yield return Packet.Create();
		}
		if (this.Include_DocumentFileVersion_Latest.IsEnabled() && this.Include_DocumentFile.IsEnabled())
		{
			ErrorPacket? Error = default;
			IEnumerator<Frame<ErrorPacket>>? Enumerator = default;
			try
			{
				var DownloadException = ApiClient.Network.RetrieveLatestDocumentVersionAsync
				(
					Input.DocLatestVersionLinkHref,
					Tags: [ "DocumentFile", Input.Id.ToString() ],
					Timeout: TimeSpan.FromMinutes(1)
				).Catch();
				Enumerator = DownloadException.WaitFor().GetEnumerator();
				while (Enumerator.MoveNext())
				{
					// Error is created on the first frame and its description is overwritten by
					// each later one, so only the final description gets logged.
					Error ??= new();
					Error.Original.Origin = nameof(DocumentFileAgent);
					Error.Original.Description = Enumerator.Current.Item.Description;
					yield return Enumerator.Current.Create();
				}
				if (DownloadException == null)
				{
					yield break;
				}
			}
			finally
			{
				Enumerator?.Dispose();
				// Logging sits in finally, so it still happens if the consumer stops enumerating
				// early.
				if (Error?.Item.Description.AsOptional() is string ErrorMessage)
					await Write.Log.Error(ErrorMessage);
			}
		}
	}

	protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync(CancellationToken Token) => this.Cache;
}
