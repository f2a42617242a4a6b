using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Represents a folder node from the Zola folder tree API.</summary>
public record DocumentFolderJson : JsonRecord, IHasId<long>
{
	/// <summary>The container (matter) this folder belongs to.</summary>
	public long? MatterId { get; init; }

	/// <summary>The parent folder's ID, or <see langword="null"/> for root folders.</summary>
	public long? ParentId { get; init; }

	/// <summary>Unique folder node ID.</summary>
	public long FolderId { get; init; }

	/// <summary>Display name of the folder.</summary>
	public string FolderName { get; init; } = "";

	/// <summary>Optional description of the folder.</summary>
	public string FolderDescription { get; init; } = "";

	/// <summary>
	/// Explicit implementation, so generic code keyed on IHasId sees FolderId as the id without
	/// adding a public Id member.
	/// </summary>
	long IHasId<long>.Id => FolderId;

	/// <summary>
	/// Shows the folder id, then the folder name; description, matter and parent are left out of
	/// the summary.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(FolderId)
			.Data.Add(FolderName);
	}
}

/// <summary>A node in the Zola folder hierarchy, wrapping a <see cref="DocumentFolderJson"/> record
/// with its child subtrees.</summary>
public record DocumentFolderTree : DisplayRecord
{
	/// <summary>The folder metadata for this node.</summary>
	public DocumentFolderJson Node { get; init; } = new();

	/// <summary>Dictionary of child subtrees keyed by their <c>FolderId</c>.</summary>
	public ImmutableDictionary<long, DocumentFolderTree> Children { get; init; } = ImmutableDictionary<long, DocumentFolderTree>.Empty;

	/// <summary>
	/// A tree node shows the summary of its folder record, so in the debugger a subtree reads like
	/// the folder it wraps; children are not listed.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return Node.GetDebuggerDisplayBuilder(Builder);
	}
}
