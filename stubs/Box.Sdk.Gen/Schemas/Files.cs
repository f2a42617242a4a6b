// Stands in for Box.Sdk.Gen.Schemas FileBase, FileMini, FileFull and Files (Box.Sdk.Gen, not served):
// the fields of a Box file object that the tree reads, and the answer of an upload.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class FileBase
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;

	[JsonPropertyName("etag")]
	public string? ETag { get; set; }
}

public class FileMini : FileBase
{
	[JsonPropertyName("name")]
	public string? Name { get; set; }

	[JsonPropertyName("file_version")]
	public FileVersionMini? FileVersion { get; set; }
}

public class FileFull : FileMini
{
	[JsonPropertyName("extension")]
	public string? Extension { get; set; }

	[JsonPropertyName("comment_count")]
	public long? CommentCount { get; set; }

	[JsonPropertyName("created_at")]
	public DateTimeOffset? CreatedAt { get; set; }

	[JsonPropertyName("created_by")]
	public UserMini? CreatedBy { get; set; }

	[JsonPropertyName("modified_at")]
	public DateTimeOffset? ModifiedAt { get; set; }

	[JsonPropertyName("modified_by")]
	public UserMini? ModifiedBy { get; set; }
}

/// <summary>
/// The files an upload created: one entry.
/// </summary>
public class Files
{
	[JsonPropertyName("total_count")]
	public long? TotalCount { get; set; }

	[JsonPropertyName("entries")]
	public IReadOnlyList<FileFull>? Entries { get; set; }
}
