namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// Represents the attendee information of an event associated with a Tallerel project.
/// </summary>
public record EventAttendeeInfoJson : JsonBase<long>
#region Properties
{
	/// <summary> The username of the attendee. </summary>
	public string? Username { get; init; }

	/// <summary> The type of the attendee. </summary>
	public string? Type { get; init; }

	/// <summary> Indicates whether the user is a Tallerel system administrator. </summary>
	public bool IsTallerelSystemAdmin { get; init; }

	/// <summary> Indicates whether the attendee is active. </summary>
	public bool IsActive { get; init; }

	/// <summary> The reason an account was deactivated. </summary>
	public string? InactiveReason { get; init; }

	/// <summary> The date the attendance record was created. </summary>
	public DateTime CreatedAt { get; init; }

	/// <summary> The tenant ID associated with the attendance record. </summary>
	public string? TenantID { get; init; }

	/// <summary> The Cognito user ID associated with the attendee. </summary>
	public string? CognitoUserId { get; init; }

	/// <summary> The first name of the attendee. </summary>
	public string? FirstName { get; init; }

	/// <summary> The last name of the attendee. </summary>
	public string? LastName { get; init; }

	/// <summary> The full name of the attendee. </summary>
	public string? Fullname { get; init; }

	/// <summary> The URL of the attendee's picture. </summary>
	public string? PictureUrl { get; init; }

	/// <summary> The email address of the attendee. </summary>
	public string? Email { get; init; }
}
#endregion
