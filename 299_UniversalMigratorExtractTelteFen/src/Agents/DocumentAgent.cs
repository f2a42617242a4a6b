/*
 * Turns each legacy document row into a file frame and a version frame, each gated by its own
 * include option. Every frame is stamped with the row's metadata in the target time zone and
 * passed through CreateIfValid.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

/// <summary>
/// Converts one document of a matter into a file in its folder and a version read from the
/// document's original path; rows flagged as deleted yield nothing.
/// </summary>
internal class DocumentAgent : Agent<Document, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
	{
		if (Input.IsDeleted) yield break;

		// One id serves both frames, so the version's DocumentFile reference matches the file's
		// Id.
		string Id = GetDocumentId(Input.Id);

		// A null folder becomes an empty relative path, and a full name such as Brief.docx splits
		// into Name Brief and Extension docx.
		if (Include_DocumentFile.IsEnabled())
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = Id,
					Folder = { RelativePath = Input.Folder ?? string.Empty },
					File = { Name = Path.GetFileNameWithoutExtension(Input.FullName), Extension = Path.GetExtension(Input.FullName).TrimStart('.') },
					DocumentCategory = { Id = Input.Category_Id is null ? null : GetDocumentCategoryId(Input.Category_Id) },
					Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
				}
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();

		// Tested separately from the file option, so a version can be yielded without its file
		// frame.
		if (Include_DocumentFileVersion.IsEnabled())
			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					Content = { FromPath = Input.FullPath },
					DocumentFile = { Id = Id },
				}
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
	}
}
