using System.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

partial class DocumentFileAgent
{
	/// <summary>
	/// The file, in its folder's path under the record that holds it, then its one (latest)
	/// version, whose content is downloaded into the cache path. A failed download is yielded as
	/// its error before the version, which carries the same status.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var Id = GetId(Input);
		var (ParentId, ParentType) = GetParentId(Input.Relationships?.Documentable?.Data);
		var FileName = Input.Attributes?.Name ?? "";
		var Extension = Path.GetExtension(FileName).TrimStart('.');

		if (Include_DocumentFile.IsEnabled())
		{
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = Id,
					Folder =
					{
						RelativePath = GetFolderPath(Folders, Input.Relationships?.Folder?.Data?.Id) ?? "",
					},
					File =
					{
						Name = Path.GetFileNameWithoutExtension(FileName),
						Extension = Extension,
					},
					Parent = PolymorphicIds.From(ParentId, ParentType),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUri(Input),
				},
			}.WithMeta(Input).Create();
		}

		if (Include_DocumentFileVersion_Latest.IsEnabled())
		{
			var FullPath = Include_DocumentContent_CachePath.JoinPath(
			[
				.. DocumentContentPacket.FolderizeId(Input.Id),
				new[] { Input.Id, Extension }.WhereIsNotBlank().JoinDot(),
			]);

			var Error = await new DocumentFileComparer
			{
				FullPath = FullPath,
				Size = Input.Attributes?.Size,
				Updated_At = Input.Attributes?.Updated_At,
			}.AcquireAsync(() => ApiClient.DocumentFile.DownloadAsync(Input.Id)).DefaultAwait();

			foreach (var ErrorFrame in Frame.FromExceptions(Error, Id, MigrationDbContextTables.DocumentFileVersionPacket))
				yield return ErrorFrame;

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					Content =
					{
						FromPath = FullPath,
					},
					DocumentFile =
					{
						Id = Id,
					},
					Meta =
					{
						ContentSize = Input.Attributes?.Size,
					},
				},
			}.WithMeta(Input).Create().WithStatus(Error);
		}
	}
}
