/*
 * Records where a PST value sits: its folder names, object path, the value itself, and its
 * parent's id and type. Its debugger display shows only the joined folder path.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;
using Independentsoft.Pst;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pst.Agents;

internal record PstAgentContext : DisplayRecord
{
	/// <summary>
	/// These folder names, joined, are what WithMeta in PstExtensions writes into a frame's
	/// View_Url.
	/// </summary>
	public required ImmutableArray<string> FolderPath { get; init; }
	public required ImmutableArray<object> ObjectPath { get; init; }
	public required object Value { get; init; }
	public required string Parent_Id { get; init; }
	public required string Parent_Type { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FolderPath.JoinPath());
}
