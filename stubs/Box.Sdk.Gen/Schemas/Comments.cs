// Stands in for Box.Sdk.Gen.Schemas CommentFull and Comments (Box.Sdk.Gen, not served): the comments
// on a Box file.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class CommentFull
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;
}

public class Comments
{
	[JsonPropertyName("total_count")]
	public long? TotalCount { get; set; }

	[JsonPropertyName("entries")]
	public IReadOnlyList<CommentFull>? Entries { get; set; }
}
