/*
 * Holds a folder's name and its created and modified timestamps, all nullable and init-only, and
 * adds DocName to the debugger display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseDocumentFolderJsonAttributes : JsonRecord, ICreated, IModified
{
	public string? DocName { get; init; }
	public DateTimeOffset? Created { get; init; }
	public DateTimeOffset? Modified { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(DocName);
}
