using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Not in the repository: the walk that <see cref="TraverseFileSystem"/>'s callers start with
/// Expand, written from its settings and their comments.
/// </summary>
public static class TraverseFileSystemExtensions
{
	/// <summary>
	/// Walks the source depth first and gives the records it asks for: a folder record for each
	/// folder below the root (and for the root when its relative path is not empty), a document
	/// and its latest version for each file, the notes with each one's source path, and the
	/// communication links. Every record hangs under the given parent; its id is the prefix, ":"
	/// and its relative path. A root that is a file gives that file alone.
	/// </summary>
	public static IEnumerable<object> Expand(this TraverseFileSystem This, CancellationToken Token)
	{
		if (File.Exists(This.SourcePath))
		{
			return ExpandFile(This, TraverseFileSystemContext.Create(This.SourcePath, This.RelativePath));
		}
		if (Directory.Exists(This.SourcePath))
		{
			var RelativePath = This.RelativePath;
			if (This.IfRootIsFolderAppendName)
				RelativePath = RelativePath.Add(Path.GetFileName(Path.TrimEndingDirectorySeparator(This.SourcePath)));
			RelativePath = RelativePath.AddRange(This.IfRootIsFolderAppendPath.IsDefault ? [] : This.IfRootIsFolderAppendPath);
			return ExpandFolder(This, TraverseFileSystemContext.Create(This.SourcePath, RelativePath), true, Token);
		}
		return Error(This, TraverseFileSystemContext.Create(This.SourcePath, This.RelativePath) with
		{
			Error = new DirectoryNotFoundException($"The source '{This.SourcePath}' is neither a file nor a folder."),
		});
	}

	private static IEnumerable<object> ExpandFolder(TraverseFileSystem This, TraverseFileSystemContext Folder, bool IsRoot, CancellationToken Token)
	{
		if (Folder.Error is not null)
		{
			foreach (var Item in Error(This, Folder))
				yield return Item;
			yield break;
		}
		if (!IsRoot && This.Where_Folder is { } Where && !Where(Folder))
			yield break;

		var FolderPath = FolderNames.JoinFolderName(Folder.RelativePath);
		if (Folder.RelativePath.WhereIsNotBlank().Any() && IsIncluded(This.Include_DocumentFolder))
		{
			var Id = GetId(This, Folder);
			yield return new Frame<DocumentFolderPacket>
			{
				Original =
				{
					Id = Id,
					Status = This.Status,
					Parent = PolymorphicIds.From(This.ParentId, This.ParentType),
					Folder = { RelativePath = FolderPath },
					DocumentCategory = { Id = This.DocumentCategoryId },
					Created = { At = Folder.Created_At },
					Updated = { At = Folder.Updated_At },
				},
				Source = { View_Url = Folder.FullPath },
			}.Create();

			if (IsIncluded(This.Include_DocumentFolderNote))
				yield return Note(This, Folder, Id, MigrationDbContextTables.DocumentFolderPacket);
		}

		foreach (var FullPath in Directory.EnumerateFiles(Folder.FullPath).Order(StringComparer.Ordinal))
		{
			Token.ThrowIfCancellationRequested();
			foreach (var Item in ExpandFile(This, TraverseFileSystemContext.Create(FullPath, Folder.RelativePath)))
				yield return Item;
		}

		foreach (var FullPath in Directory.EnumerateDirectories(Folder.FullPath).Order(StringComparer.Ordinal))
		{
			Token.ThrowIfCancellationRequested();
			foreach (var Item in ExpandFolder(This, TraverseFileSystemContext.Create(FullPath, Folder.RelativePath.Add(Path.GetFileName(FullPath))), false, Token))
				yield return Item;
		}
	}

	/// <summary>
	/// The file's context carries the relative path of the folder that holds it.
	/// </summary>
	private static IEnumerable<object> ExpandFile(TraverseFileSystem This, TraverseFileSystemContext File)
	{
		if (File.Error is not null)
		{
			foreach (var Item in Error(This, File))
				yield return Item;
			yield break;
		}
		if (This.Where_File is { } Where && !Where(File))
			yield break;
		if (!IsIncluded(This.Include_DocumentFile))
			yield break;

		var Name = Path.GetFileName(File.FullPath);
		var Extension = Path.GetExtension(Name);
		var Id = GetId(This, File with { RelativePath = File.RelativePath.Add(Name) });
		yield return new Frame<DocumentFilePacket>
		{
			Original =
			{
				Id = Id,
				Status = This.Status,
				Parent = PolymorphicIds.From(This.ParentId, This.ParentType),
				Folder = { RelativePath = FolderNames.JoinFolderName(File.RelativePath) },
				File = { Name = Path.GetFileNameWithoutExtension(Name), Extension = Extension.TrimStart('.') },
				DocumentCategory = { Id = This.DocumentCategoryId },
				Created = { At = File.Created_At },
				Updated = { At = File.Updated_At },
			},
			Source = { View_Url = File.FullPath },
		}.Create();

		if (IsIncluded(This.Include_DocumentFileVersion_Latest))
		{
			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = $"{Id}:{nameof(TraverseFileSystem.Include_DocumentFileVersion_Latest)}",
					Status = This.Status,
					DocumentFile = { Id = Id },
					File = { Name = Path.GetFileNameWithoutExtension(Name), Extension = Extension.TrimStart('.') },
					Content = { FromPath = File.FullPath },
					Created = { At = File.Created_At },
					Updated = { At = File.Updated_At },
				},
				Source = { View_Url = File.FullPath },
			}.Create();
		}

		if (IsIncluded(This.Include_DocumentFileNote))
			yield return Note(This, File, Id, MigrationDbContextTables.DocumentFilePacket);

		if (IsIncluded(This.Include_CommunicationRelatedDocumentFile) && This.CommunicationId.IsNotBlank())
		{
			yield return new Frame<CommunicationRelatedDocumentFilePacket>
			{
				Original =
				{
					Id = $"{This.CommunicationId}:{Id}",
					Status = This.Status,
					Communication = { Id = This.CommunicationId },
					DocumentFile = { Id = Id },
				},
			}.Create();
		}
	}

	/// <summary>
	/// A note on the record with the element's absolute source path, the note's source path
	/// standing in for the source's own where one is given.
	/// </summary>
	private static Frame<NotePacket> Note(TraverseFileSystem This, TraverseFileSystemContext Context, string ParentId, string ParentType)
	{
		var SourcePath = This.SourcePath_Note.IsNotBlank() && Context.FullPath.StartsWith(This.SourcePath, StringComparison.Ordinal)
			? This.SourcePath_Note + Context.FullPath[This.SourcePath.Length..]
			: Context.FullPath;
		return new Frame<NotePacket>
		{
			Original =
			{
				Id = $"{ParentId}:{nameof(NotePacket)}",
				Status = This.Status,
				Parent = PolymorphicIds.From(ParentId, ParentType),
				Subject = Path.GetFileName(Context.FullPath),
				Description = TextMember.FromText(SourcePath),
				Created = { At = Context.Created_At },
				Updated = { At = Context.Updated_At },
			},
			Source = { View_Url = Context.FullPath },
		}.Create();
	}

	/// <summary>
	/// An element that can't be read throws, unless errors are to be logged: then it gives an
	/// error record pointing at the parent.
	/// </summary>
	private static IEnumerable<object> Error(TraverseFileSystem This, TraverseFileSystemContext Context)
	{
		if (This.Errors_As_Exceptions && !This.Errors_As_Logs)
			throw Context.Error;
		if (This.Errors_As_Logs)
		{
			yield return new Frame<ErrorPacket>
			{
				Original =
				{
					Id = $"{GetId(This, Context)}:{nameof(ErrorPacket)}",
					Subject = Context.FullPath,
					Description = Context.Error.Message,
					Parent = PolymorphicIds.From(This.ParentId, This.ParentType),
				},
				Source = { View_Url = Context.FullPath },
			}.Create();
		}
	}

	private static string GetId(TraverseFileSystem This, TraverseFileSystemContext Context)
		=> $"{This.IdPrefix}:{FolderNames.JoinFolderName(Context.RelativePath)}";

	private static bool IsIncluded(PacketEngineOption? Option) => Option is not null && Option.IsEnabled();
}
