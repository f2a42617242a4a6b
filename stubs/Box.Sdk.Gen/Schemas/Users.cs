// Stands in for Box.Sdk.Gen.Schemas UserBase, UserMini, UserFull and Users (Box.Sdk.Gen, not served):
// the fields of a Box user object that the tree reads.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class UserBase
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;
}

public class UserMini : UserBase
{
	[JsonPropertyName("name")]
	public string? Name { get; set; }

	[JsonPropertyName("login")]
	public string? Login { get; set; }
}

/// <summary>
/// Only these fields are read; the SDK's UserFull also carries role, language, space_used and
/// others, which are dropped here.
/// </summary>
public class UserFull : UserMini
{
	[JsonPropertyName("created_at")]
	public DateTimeOffset? CreatedAt { get; set; }

	[JsonPropertyName("modified_at")]
	public DateTimeOffset? ModifiedAt { get; set; }

	[JsonPropertyName("timezone")]
	public string? Timezone { get; set; }

	[JsonPropertyName("job_title")]
	public string? JobTitle { get; set; }

	[JsonPropertyName("phone")]
	public string? Phone { get; set; }

	[JsonPropertyName("status")]
	public StringEnum<UserStatusField>? Status { get; set; }

	[JsonPropertyName("notification_email")]
	public UserNotificationEmailField? NotificationEmail { get; set; }
}

public enum UserStatusField
{
	Active,
	Inactive,
	CannotDeleteEdit,
	CannotDeleteEditUpload,
}

public class UserNotificationEmailField
{
	[JsonPropertyName("email")]
	public string? Email { get; set; }
}

public class Users
{
	[JsonPropertyName("total_count")]
	public long? TotalCount { get; set; }

	[JsonPropertyName("entries")]
	public IReadOnlyList<UserFull>? Entries { get; set; }
}
