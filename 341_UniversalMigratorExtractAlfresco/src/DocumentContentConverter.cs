// The store's frame base: every frame, whatever its packet, is a Frame.
global using FrameBase = UniversalMigrator.Storage.Frame;

using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Agents;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents;

/// <summary>
/// A content agent that the document downloads are routed through.
/// </summary>
internal sealed record DocumentContentAgent
{
	public required Func<Func<Task<TemporaryFile>>, Task<TemporaryFile>> Async { get; init; }
}

/// <summary>
/// The display orders that stand for a version rather than for its place in the listing.
/// </summary>
internal static class SpecialVersions
{
	/// <summary>
	/// The latest version: it sorts after every numbered one.
	/// </summary>
	public const long Latest = long.MaxValue;
}

/// <summary>
/// The document content step of the tree walk, on the cache path: a folder's node becomes its
/// folder; a version's node its file (with the listing's first version, the latest) and the
/// version, whose downloaded content is moved into the cache path.
/// </summary>
internal static class DocumentContentConverter
{
	extension(Include_DocumentContent_CachePath This)
	{
		/// <summary>
		/// The content agent that wraps the downloads of this cache path: none in this build, so
		/// the downloads run as they are.
		/// </summary>
		public DocumentContentAgent? Agent => null;

		/// <summary>
		/// The packets of the context's node and version; a missing download is yielded as its
		/// exception.
		/// </summary>
		public async IAsyncEnumerable<object> ConvertItemAsync(DocumentTreeContext Context, IEnumerable<TemporaryFile?> Files)
		{
			var Node = Context.DocumentContent_Item;
			var Parent = PolymorphicIds.From(Context.DocumentContent_Parent_Id, Context.DocumentContent_Parent_Type);
			var RelativePath = FolderNames.JoinFolderName(Context.FolderPath);

			if (Node.IsFolder)
			{
				foreach (var File in Files)
					File?.Dispose();

				yield return new Frame<DocumentFolderPacket>
				{
					Original = { Id = Agent<DocumentTreeContext, Include_Any>.GetFolderId(Node.Id), Parent = Parent, Folder = { RelativePath = RelativePath }, Created = { At = Node.CreatedAt }, Updated = { At = Node.ModifiedAt } },
					Source = { Content = Serialize(Node) },
				}.Create();
				yield break;
			}

			var FileId = Agent<DocumentTreeContext, Include_Any>.GetFileId(Node.Id);
			var (Name, Extension) = FileNames.DeduplicateExtension(Node.Name);
			if (Context.Version_DisplayOrder == 0)
			{
				yield return new Frame<DocumentFilePacket>
				{
					Original = { Id = FileId, Parent = Parent, Folder = { RelativePath = RelativePath }, File = { Name = Name, Extension = Extension }, Created = { At = Node.CreatedAt }, Updated = { At = Node.ModifiedAt } },
					Source = { Content = Serialize(Node) },
				}.Create();
			}

			var Version = Context.Content as VersionJson;
			var VersionId = Frame.PrefixId(FileId, Version?.Id ?? Node.Id);
			foreach (var File in Files)
			{
				using var Downloaded = File;
				var FullPath = This.JoinPath([.. DocumentContentPacket.FolderizeId(VersionId), Node.Name.Coalesce(Node.Id)]);
				if (await new DocumentFileComparer { FullPath = FullPath }.AcquireAsync(() => Downloaded).DefaultAwait() is { } Error)
				{
					yield return Error;
					continue;
				}

				yield return new Frame<DocumentFileVersionPacket>
				{
					Original =
					{
						Id = VersionId,
						ReferenceCode = Version?.Id ?? string.Empty,
						DisplayOrder = Context.Version_DisplayOrder == 0 ? SpecialVersions.Latest : Context.Version_DisplayOrder,
						DocumentFile = { Id = FileId },
						File = { Name = Name, Extension = Extension },
						Content = { FromPath = FullPath },
						Created = { At = Version?.ModifiedAt },
					},
					Source = { Content = Serialize(Version) },
				}.Create();
			}
		}
	}

	private static string Serialize<T>(T Content) => StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);
}
