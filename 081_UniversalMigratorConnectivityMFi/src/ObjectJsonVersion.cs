/*
 * JSON shape of an object version: its number, kind and type id.
 */
namespace UniversalMigrator.Connectivity.MFiles;

using System.Text.Json;
using System.Text.Json.Serialization;

public record ObjectJsonVersion : JsonRecord<long>
{
	public long? Version { get; init; }
	public VersionType VersionType { get; set; }

	/// <summary>
	/// Bound to the JSON property named Type.
	/// </summary>
	[JsonPropertyName("Type")]
	public long TypeId { get; init; }
}
