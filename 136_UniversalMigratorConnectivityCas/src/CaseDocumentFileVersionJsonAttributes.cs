/*
 * Holds a file version's attributes as nullable, init-only properties. Created and Modified
 * satisfy ICreated and IModified, and the debugger display adds Doc_Name.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseDocumentFileVersionJsonAttributes : JsonRecord, ICreated, IModified
{
	public string? Doc_Name { get; init; }
	public string? Description { get; init; }
	public string? File_Type { get; init; }
	public DateTimeOffset? Created { get; init; }
	public DateTimeOffset? Modified { get; init; }

	/// <summary>
	/// Builds on the base display and then appends Doc_Name to its Data, which may be null.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Doc_Name);
}
