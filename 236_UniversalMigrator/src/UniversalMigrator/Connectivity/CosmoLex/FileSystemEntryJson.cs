/*
 * Holds one file or folder entry as an immutable record, where Children can nest further entries
 * of the same type so a whole tree fits in one value; the debugger display labels it Folder or
 * File and shows its name.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.Unspecified, WriteIndented = true, IndentSize = 2)]
public record FileSystemEntryJson : JsonBase<string>
{
	public string MimeType { get; init; }

	public string MatterId { get; init; }

	/// <summary>
	/// Unlike the other strings here, starts as an empty string rather than null when not set.
	/// </summary>
	public string Name { get; init; } = string.Empty;

	public bool IsContainer { get; init; }

	public bool IsFolder { get; init; }

	public long Bytes { get; init; }

	public DateTime? Modified { get; init; }

	public bool Deleted { get; init; }

	public string Revision { get; init; }

	public long? RevisionId { get; init; }

	/// <summary>
	/// Nullable array of this same record type, which is what lets entries nest to any depth.
	/// </summary>
	public ImmutableArray<FileSystemEntryJson>? Children { get; init; }

	public string Path { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The type slot reads Folder when IsFolder is true and File otherwise, and the data slot
		// gets Name.
		return base.GetDebuggerDisplayBuilder(Builder).Type.AddExpression(IsFolder, "Folder", "File").Data.Add(Name);
	}
}
