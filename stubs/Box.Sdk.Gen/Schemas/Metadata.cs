// Stands in for Box.Sdk.Gen.Schemas Metadata and Metadatas (Box.Sdk.Gen, not served): the metadata
// instances on a Box file or folder, their keys and values kept as Box sent them.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class Metadata
{
	[JsonExtensionData]
	public Dictionary<string, JsonElement>? ExtraData { get; set; }
}

public class Metadatas
{
	[JsonPropertyName("entries")]
	public IReadOnlyList<Metadata>? Entries { get; set; }
}
