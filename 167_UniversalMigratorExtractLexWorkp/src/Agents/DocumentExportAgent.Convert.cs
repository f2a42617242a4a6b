using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

/// <summary>
/// The conversion half of <see cref="DocumentExportAgent"/>: each matter's export, as the service
/// builds it, becomes one file of the matter with the export as its one version, kept in the
/// content cache as the tree agent keeps its downloads.
/// </summary>
internal partial class DocumentExportAgent
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var Id = Frame.AggregateId(GetMatterId(Input.Id), nameof(DocumentExportAgent));
		var Name = Input.Name ?? $"{Input.Id}";

		if (Include_DocumentFile.IsEnabled())
		{
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Status = GetStatus(Input.DateClosed, Input.IsDeleted),
					Id = Id,
					File = { Name = Name },
					Parent = PolymorphicIds.From(GetMatterId(Input.Id), MigrationDbContextTables.MatterPacket),
				},
				Source = { Content = SerializeToString(Input) },
			}.Create();
		}

		if (Include_DocumentFileVersion.IsEnabled())
		{
			var Content_Path = string.Empty;
			if (Include_DocumentContent_CachePath.IsEnabled())
			{
				var FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Id), Id]);
				var Error = await new DocumentFileComparer { FullPath = FullPath, Updated_At = Input.DateClosed }.AcquireAsync(() => Context.ApiClient.ExportMatter.ExportAsync(Input.Id, InputContext.Token)).DefaultAwait();
				if (Error is null)
					Content_Path = FullPath;
				else
					foreach (var Item in Frame.FromExceptions(Error, Id, MigrationDbContextTables.DocumentFileVersionPacket))
						yield return Item;
			}

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					DisplayOrder = DocumentFileVersionPackets.FirstDisplayOrder,
					DocumentFile = { Id = Id },
					File = { Name = Name },
					Content = { FromPath = Content_Path },
				},
			}.Create();
		}
	}
}
