using System;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

/// <summary>
/// Carries the path and parent ids for one node of the document tree; derive child contexts with
/// "with" so the parent's values stay unchanged.
/// </summary>
internal record class DocumentTreeContext : DisplayRecord
{
	public required ImmutableArray<string> FolderPath { get; init; }
	public required ImmutableArray<object> ObjectPath { get; init; }

	public required object Content { get; init; }
	public required object Parent { get; init; }

	public required DocumentFileJson DocumentContent_Document { get; init; }
	public required BaseFolderJson DocumentContent_Folder { get; init; }
	public required DocumentVersionJson DocumentContent_Version { get; init; }

	public required string DocumentContent_Parent_Id { get; init; }
	public required string DocumentContent_Parent_Type { get; init; }

	public required string Note_Parent_Id { get; init; }
	public required string Note_Parent_Type { get; init; }

	public required string Tag_Parent_Id { get; init; }
	public required string Tag_Parent_Type { get; init; }

	public required long? Version_DisplayOrder { get; init; }

	/// <summary>
	/// The record that the e-mails met below this node are filed under (blank at the top).
	/// </summary>
	public string Email_Parent_Id { get; init; } = "";
	public string Email_Parent_Type { get; init; } = "";

	public DocumentTreeContext()
	{
	}

	/// <summary>
	/// A top node for one fetched folder listing: the listing is its content, with empty paths and
	/// blank parent fields, as the walk's seed context has.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	public DocumentTreeContext(DocumentFolderDataJson Content)
	{
		this.Content = Content;
		Parent = null!;
		FolderPath = ImmutableArray<string>.Empty;
		ObjectPath = ImmutableArray<object>.Empty;
		DocumentContent_Document = null!;
		DocumentContent_Folder = null!;
		DocumentContent_Version = null!;
		DocumentContent_Parent_Id = "";
		DocumentContent_Parent_Type = "";
		Note_Parent_Id = "";
		Note_Parent_Type = "";
		Tag_Parent_Id = "";
		Tag_Parent_Type = "";
		Version_DisplayOrder = null;
	}

	/// <summary>
	/// This node with one more folder, of that name, at the end of its folder path.
	/// </summary>
	public DocumentTreeContext AppendingFolder(string Name) => this with { FolderPath = FolderPath.Add(Name) };
}

internal static class DocumentTreeContextExtensions
{
	public static DocumentTreeContext WithError(this DocumentTreeContext This, Exception Error)
	{
		// A null error yields the default (null) context, so callers must handle a null result.
		DocumentTreeContext Result = default;

		if (Error is not null)
		{
			// The error replaces Content while the path and parent details are kept.
			Result = This with { Content = Error };
		}

		return Result;
	}
}
