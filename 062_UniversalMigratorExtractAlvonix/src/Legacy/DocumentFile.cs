/*
 * Abstract base for a document read from the legacy database, carrying its folder, storage
 * location, sender, names, MIME type, upload time and content as a TemporaryFile.
 * DocumentFile_ForContact adds the owning contact id and its own parser.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

abstract record DocumentFile : LegacyRecord<long>
{
	protected override Type EqualityContract => typeof(DocumentFile);

	public required long? DocumentSenderId { get; init; }
	public required long? FileStorageLocationId { get; init; }
	public required long? ParentFolderId { get; init; }
	public required string? CustomName { get; init; }
	public required string? FileName { get; init; }
	public required string? MimeType { get; init; }
	public required DateTime? Created_At { get; init; }
	public required TemporaryFile FileContent { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddMapping(FileName!, CustomName!);
}
