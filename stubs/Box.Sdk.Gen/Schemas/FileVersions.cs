// Stands in for Box.Sdk.Gen.Schemas FileVersionMini, FileVersionFull and FileVersions (Box.Sdk.Gen,
// not served): the versions of a Box file.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class FileVersionMini
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;
}

public class FileVersionFull : FileVersionMini
{
	[JsonPropertyName("modified_at")]
	public DateTimeOffset? ModifiedAt { get; set; }

	[JsonPropertyName("modified_by")]
	public UserMini? ModifiedBy { get; set; }
}

public class FileVersions
{
	[JsonPropertyName("entries")]
	public IReadOnlyList<FileVersionFull>? Entries { get; set; }
}
