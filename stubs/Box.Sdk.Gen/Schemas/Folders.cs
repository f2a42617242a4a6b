// Stands in for Box.Sdk.Gen.Schemas FolderBase, FolderMini and FolderFull (Box.Sdk.Gen, not served):
// the fields of a Box folder object that the tree reads.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class FolderBase
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;
}

public class FolderMini : FolderBase
{
	[JsonPropertyName("name")]
	public string? Name { get; set; }
}

public class FolderFull : FolderMini
{
	[JsonPropertyName("created_at")]
	public DateTimeOffset? CreatedAt { get; set; }

	[JsonPropertyName("created_by")]
	public UserMini? CreatedBy { get; set; }

	[JsonPropertyName("modified_at")]
	public DateTimeOffset? ModifiedAt { get; set; }

	[JsonPropertyName("modified_by")]
	public UserMini? ModifiedBy { get; set; }
}
