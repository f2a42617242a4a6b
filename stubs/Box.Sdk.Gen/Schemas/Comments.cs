// Stands in for Box.Sdk.Gen.Schemas CommentFull and Comments (Box.Sdk.Gen, not served): the comments
// on a Box file.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class CommentFull
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;

	[JsonPropertyName("message")]
	public string? Message { get; set; }

	[JsonPropertyName("created_at")]
	public DateTimeOffset? CreatedAt { get; set; }

	[JsonPropertyName("created_by")]
	public UserMini? CreatedBy { get; set; }

	[JsonPropertyName("modified_at")]
	public DateTimeOffset? ModifiedAt { get; set; }
}

public class Comments
{
	[JsonPropertyName("total_count")]
	public long? TotalCount { get; set; }

	[JsonPropertyName("entries")]
	public IReadOnlyList<CommentFull>? Entries { get; set; }
}
