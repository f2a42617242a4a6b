/*
 * Records for a photo item: the attributes hold a file name and timestamps, and the relationships
 * hold a single case reference.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CasePhotoJsonAttributes : JsonRecord, ICreated, IModified
{
	public string? FileName { get; init; }

	public DateTimeOffset? Created { get; init; }

	public DateTimeOffset? Modified { get; init; }

	/// <summary>
	/// Appends FileName after whatever the base builder already adds to its display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FileName);
}

public record CasePhotoJsonRelationships : JsonRecord
{
	public ItemIdReferenceJson<string>? Case { get; init; }
}
