// Stands in for Box.Sdk.Gen.Schemas GroupBase, GroupMini, Group, GroupFull and Groups (Box.Sdk.Gen,
// not served): the fields of a Box group object that the tree reads.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class GroupBase
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;
}

public class GroupMini : GroupBase
{
	[JsonPropertyName("name")]
	public string? Name { get; set; }
}

public class Group : GroupMini
{
	/// <summary>
	/// Names of the group fields, as a "fields" query asks for them.
	/// </summary>
	public const string FieldType = "type";
	public const string FieldName = "name";
	public const string FieldDescription = "description";
	public const string FieldProvenance = "provenance";
	public const string FieldGroupType = "group_type";
	public const string FieldExternalSyncIdentifier = "external_sync_identifier";

	[JsonPropertyName("created_at")]
	public DateTimeOffset? CreatedAt { get; set; }

	[JsonPropertyName("modified_at")]
	public DateTimeOffset? ModifiedAt { get; set; }
}

public class GroupFull : Group
{
	[JsonPropertyName("description")]
	public string? Description { get; set; }
}

public class Groups
{
	[JsonPropertyName("total_count")]
	public long? TotalCount { get; set; }

	[JsonPropertyName("entries")]
	public IReadOnlyList<GroupFull>? Entries { get; set; }
}
