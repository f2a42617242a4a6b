/*
 * Holds one node of a source folder tree as an immutable record: its full path, relative path
 * parts, child nodes, and its file and folder frames, with both paths in its debugger display.
 */
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo;

public record ImportTree : DisplayRecord
{
	public string FullPath { get; init; } = String.Empty;

	public ImmutableList<string> RelativePath { get; init; } = [];

	/// <summary>
	/// Holds nodes of the same record type, so one record can hold a whole tree.
	/// </summary>
	public ImmutableList<ImportTree> Children { get; init; } = [];

	public ImmutableList<Frame<DocumentFilePacket>> FileJobs { get; init; } = [];

	public ImmutableList<Frame<DocumentFolderPacket>> FolderJobs { get; init; } = [];

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The first part of the relative path is left out of the debugger display.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(StringExtensions_Join.JoinPathWindows(RelativePath, 1)).Postfix.Add(FullPath);
	}
}
