/*
 * Turns one legacy document record into up to three output packets: the document file, the version
 * it represents, and, when there is stored content, the file content. Each packet is gated by its
 * own include setting. The three packets share ids built from the record's id and version, so the
 * content packet points back to the file and version packets created for the same record. Packets
 * are produced lazily as an async stream, in file, version, content order.
 */
using System.Threading.Channels;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class DocumentFileAgent : Agent<Legacy.Document, Include_Any> {
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	public required XLinkCache_ByItem XLinks { protected get; init; }
	public required DocumentSiteCache_BySiteId Sites { protected get; init; }
	public required BlobCache BlobCache { protected get; init; }
	public required DocClassCache DocClasses { protected get; init; }
	public required DocTypeCache DocTypes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Document Input, QueryExtractorInputContext InputContext) {
		string DocumentFileId = GetDocumentFileId(Input.Id),
			DocumentFileVersionId = GetDocumentFileVersionId(Input.Id, Input.Version),
			DocumentFileContentId = GetDocumentFileContentId(Input.Id, Input.Version);
		(string? ParentModel, string? ParentId) = GetParent(Input.Container);

		// The blob list is only checked for a first entry; the bytes written come from the record
		// itself.
		List<Blob> Blobs = Input.GetBlobs(XLinks, BlobCache);

		// The file id uses only the record id, so every version of one document yields the same
		// file id; the folder is chosen from the record's creation time.
		if (Include_DocumentFile)
			if (new Frame<DocumentFilePacket>() {
				Original = {
					Id = DocumentFileId,
					Folder = {
						RelativePath = FolderNames.CaseDocumentFolder(Input.Created_At),
					},
					File = {
						Name = Input.File,
						Extension = Input.FileType,
						MediaType = "",
					},
					Parent = PolymorphicIds.From(ParentModel, ParentId),
					Created = {
						By = PolymorphicIds.FromUser(Input.Created_By_UserId),
						At = Input.Created_At,
					},
					Updated = {
						By = PolymorphicIds.FromUser(Input.Updated_By_UserId),
						At = Input.Updated_At
					},
				},
			}.Create() is { } PacketDocumentFile) yield return PacketDocumentFile;

		// The version number becomes the display order, so versions sort by their legacy number
		// under the shared file id.
		if (Include_DocumentFileVersion)
			if (new Frame<DocumentFileVersionPacket>() {
				Original = {
					Id = DocumentFileVersionId,
					DisplayOrder = Input.Version,
					DocumentFile = {
						Id = DocumentFileId,
					},
				},
			}.Create() is { } PacketDocumentFilePacket) yield return PacketDocumentFilePacket;

		// Content needs both the file and the version packet, because it refers to both ids. It is
		// skipped when the record has no blob, when it has no bytes, or when Create returns null.
		if (Include_DocumentFile && Include_DocumentFileVersion)
			if (Blobs.FirstOrDefault() is { } Blob
				&& Input.ToBytes() is { } Bytes
				&& new Frame<DocumentFileContentPacket>() {
					// The raw bytes are packed as they are, and Reader converts them only when it
					// is invoked, once for each call.
					Original = {
						Id = DocumentFileContentId,
						DocumentFile = {
							Id = DocumentFileId,
							Version = new() {
								Id = DocumentFileVersionId,
							},
						},
						Content = {
							Reference = {
								RelativePath = ExportFileModes.ToFileName(Input.File, Input.FileType),
							},
							Pack = Bytes,
							Reader = () => Task.FromResult(ExportFileModes.Convert(Bytes)),
						},
					}
				}.Create() is { } PacketDocumentFileContentPacket) yield return PacketDocumentFileContentPacket;
	}
}
