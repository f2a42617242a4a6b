/*
 * Turns PST items, documents and their attachments into a stream of migration frames: a file
 * record and, optionally, a version record whose content is cached in a local file. Each
 * UnwindAsync overload checks the include flags first. When the file record is disabled, the item
 * overload still goes on to the version step, but the attachment overload yields nothing. The
 * version step builds a cache path from the cache root, the id folders and the Base64 of the entry
 * id. It then has a DocumentFileComparer acquire the file through a callback that copies the item
 * data there. Any error frames are yielded before the version frame. The document overload only
 * passes each attachment, with its position, to Extract_DocumentFilesAsync.
 */
using Independentsoft.Pst;
using Independentsoft.Pst.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using Strings;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Extensions;
using UniversalMigrator.Storage;

using FileSystem = System.IO.FileSystem;

namespace UniversalMigrator.Extract.Pst.Agents;

internal partial class PstAgent
	: Agent<object, Include_Any>
{
	public async IAsyncEnumerable<object> UnwindAsync(PstAgentContext Context, Item Input)
	{
		// One id is computed here and used by both frames, so the version frame's DocumentFile.Id
		// matches the file frame's Id.
		var id = PstAgent.GetId(Context, Input, []);

		#region Result_DocumentFile
		if (FlagOptions.IsEnabled(this.Include_DocumentFile, false))
		{
			var name = (Input.Subject ?? StringTable.Text26());
			var extension = StringTable.Text65();

			yield return new Frame<DocumentFilePacket> { Original = {
				Id = id
				, ReferenceCode = $"{Input.Id}"
				, Date = Input.MessageDeliveryTime
				, Folder = { RelativePath = FolderNames.JoinFolderName(Context.FolderPath) }
				, File = { Name = name, Extension = extension },
				} }
				.WithMeta(Context, Input)
				.Create()
				; 
		}
		#endregion
		// Without the latest-version flag the enumeration ends here, after the optional file
		// frame.
		if (!FlagOptions.IsEnabled(this.Include_DocumentFileVersion_Latest, false)) yield break;
			
		#region Cache
		var created_at = Input.GetCreated_At();
		var updated_at = Input.GetUpdated_At();


		// Base64 can contain path characters such as '/', so the encoded entry id goes through
		// SafeFileName before it is used as a file name.
		var name_base64 = FileSystem.SafeFileName(System.Convert.ToBase64String(Input.EntryId));

		var temporaryFilePath = this.Include_DocumentContent_CachePath.JoinPath([
			StringTable.Text66(),
			.. DocumentContentPacket.FolderizeId(Input.Id),
			$"{name_base64}{StringTable.Text67()}",
			]);

		// Stays null unless AcquireAsync returns an exception; the same value feeds the error
		// frames and the version frame's status.
		Exception? exception = default;
		var file = new DocumentFileComparer()
		{
			FullPath = temporaryFilePath,
			Created_At = created_at,
			Updated_At = updated_at,
		};

		// When the comparer invokes it, the callback copies the item data into the cache path and
		// closes the write stream. It then reopens the file read-only with ReadWrite sharing.
		exception = await file.AcquireAsync(async () => {
			await using (var stream = File.OpenWrite(temporaryFilePath))
			{
				await using var data = Input.GetData();
				await data.CopyToAsync(stream);
			}
			
			return File.Open(temporaryFilePath, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite);
		})
		.DefaultAwait();
		#endregion
		#region yield
		{
			// Acquire failures become separate error frames ahead of the version frame. The
			// version frame is still yielded, and WithStatus records the exception on it.
			var errors = Frame.FromExceptions(exception, id, MigrationDbContextTables.DocumentFileVersionPacket);

			foreach(var error in errors)
			{
				yield return error;
			}

			yield return new Frame<DocumentFileVersionPacket> { Original = {
				Id = id
				, ReferenceCode = $"{Input.Id}"
				, Date = Input.MessageDeliveryTime
				, Content = { FromPath = temporaryFilePath }
				, DocumentFile = { Id = id },
				} }
				.WithMeta(Context, Input)
				.Create()
				.WithStatus(exception)
				; 
		}
		#endregion
	} 

	public async IAsyncEnumerable<object> UnwindAsync(PstAgentContext Context, Document Input)
	{
		#region Attachments
		// A null attachment collection is treated as empty, and each attachment is passed on
		// together with its position.
		foreach (var (Index, Attachment) in (Input.Attachments ?? []).WithIndexes())
		{
			await foreach(var item in this.Extract_DocumentFilesAsync(Context, Input, Attachment, Index).DefaultAwait())
			{
				yield return item;
			}
		}
		#endregion Attachments
	}

	public async IAsyncEnumerable<object> UnwindAsync(PstAgentContext Context, Document Document, Attachment Input, long Index)
	{
		#region Result_DocumentFile
		if (FlagOptions.IsEnabled(this.Include_DocumentFile, false))
		{
			var id = PstAgent.GetId(Context, Document, []);
			// If the attachment has no file name, the name from Context.Data is used; the
			// extension always comes from Context.Data.
			var name = (Input.Filename ?? Context.Data.FileName);
			var extension = Context.Data.Extension;

			yield return new Frame<DocumentFilePacket> { Original = {
				Id = id
				, ReferenceCode = $"{Document.Id}:{Input.GetId()}"
				, Date = (DateTimeOffset)Document.MessageDeliveryTime
				, Folder = { RelativePath = FolderNames.JoinFolderName(Context.FolderPath) }
				, File = { Name = name, Extension = extension },
				} }
				.WithMeta(Context, Input)
				.Create()
				; 
			// This exit sits inside the file-record block, so attachment versions are produced
			// only when both flags are enabled.
			if (!FlagOptions.IsEnabled(this.Include_DocumentFileVersion_Latest, false)) yield break;
			
			#region Cache
			var created_at = Input.GetCreated_At();
			var updated_at = Input.GetUpdated_At();


			var name_base64 = FileSystem.SafeFileName(System.Convert.ToBase64String(Document.EntryId));

			// The trailing file name includes the attachment Index, so two attachments of the same
			// document get different cache files. For example, Index 2 gives "<base64>.2.bin".
			var temporaryFilePath = this.Include_DocumentContent_CachePath.JoinPath([
				Context.Data.FileSystemName,
				.. DocumentContentPacket.FolderizeId(Document.Id),
				$"{name_base64}.{Index}.bin",
				]);


			Exception? exception = default;
			var file = new DocumentFileComparer()
			{
				FullPath = temporaryFilePath,
				Created_At = created_at,
				Updated_At = updated_at,
			};

			exception = await file.AcquireAsync(async () => {
				await using (var stream = File.OpenWrite(temporaryFilePath))
				{
					await using var data = Input.GetData();
					await data.CopyToAsync(stream);
				}
				
				return File.Open(temporaryFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			})
			.DefaultAwait();
			#endregion
			#region yield
			{
				var errors = Frame.FromExceptions(exception, id, MigrationDbContextTables.DocumentFileVersionPacket);

				foreach(var error in errors)
				{
					yield return error;
				}

				// Metadata is taken from both the attachment and its parent document.
				yield return new Frame<DocumentFileVersionPacket> { Original = {
					Id = id
					, ReferenceCode = $"{Document.Id}:{Input.GetId()}"
					, Date = (DateTimeOffset)Document.MessageDeliveryTime
					, Content = { FromPath = temporaryFilePath }
					, DocumentFile = { Id = id },
					} }
					.WithMeta(Context, Input, Document)
					.Create()
					.WithStatus(exception)
					; 
			}
			#endregion
		}
		#endregion
	} 
}
