// Stands in for Box.Sdk.Gen.Schemas GroupMembership and GroupMemberships (Box.Sdk.Gen, not served):
// a user's membership of a group.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class GroupMembership
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;

	[JsonPropertyName("user")]
	public UserMini? User { get; set; }

	[JsonPropertyName("group")]
	public GroupMini? Group { get; set; }

	[JsonPropertyName("created_at")]
	public DateTimeOffset? CreatedAt { get; set; }

	[JsonPropertyName("modified_at")]
	public DateTimeOffset? ModifiedAt { get; set; }
}

public class GroupMemberships
{
	[JsonPropertyName("total_count")]
	public long? TotalCount { get; set; }

	[JsonPropertyName("entries")]
	public IReadOnlyList<GroupMembership>? Entries { get; set; }
}
