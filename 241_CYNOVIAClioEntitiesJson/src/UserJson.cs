using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>Complete record of a <i>Clio</i> user.</summary>
/// <remarks>
/// More information on user data properties can be found at
/// <see href="https://docs.developers.clio.com/api-docs/clio-manage/users/#user-request"/>.
/// </remarks>
public record UserJson : JsonBase<long, UserJson>
{
	/// <summary>Gets a value indicating whether the user is the account owner or not.</summary>
	/// <remarks>
	/// Use this field when creating a user to indicate that the user is the account owner.
	/// This user will not be provided with access to paid <i>Users</i>.
	/// Setting this field to <see langword="false"/> will have no effect to the account owner.
	/// </remarks>
	public bool Account_Owner { get; init; }

	/// <summary>Gets a value indicating whether the user is of type Clio Connect or not.</summary>
	/// <remarks>
	/// A Clio Connect user does not have access to the
	/// <see href="https://help.clio.com/hc/en-ca/articles/360035529251-Clio-Manage-and-Clio-Connect-the-Difference">Clio Manage</see> features.
	/// This field value can only be changed upon user creation.
	/// The account owner cannot be a Clio Connect user.
	/// </remarks>
	public bool Clio_Connect { get; init; }

	/// <summary>Gets a value indicating whether the assignee is the default assignee for new calendar entries or not.</summary>
	/// <remarks>Setting this field to <see langword="false"/> will have no effect.
	/// The user can only be disabled from this field after the account creation
	/// by using the <strong>User PATCH</strong> endpoint.</remarks>
	public bool Court_Rules_Default_Attendee { get; init; }

	/// <summary>Gets the ID of the default <i>Calendar</i> that the user has access to.</summary>
	/// <remarks>This field value will not be updated by sending new <i>Calendars</i> associated with the user.</remarks>
	public long Default_Calendar_Id { get; init; }

	/// <summary>Gets the email address associated to the user.</summary>
	/// <remarks>The email must be unique and only contain numbers, letters and underscore (<c>_</c>) characters;
	/// periods are not recommended for use.</remarks>
	public string? Email { get; init; }

	/// <summary>Gets a value indicating whether the user is active or not.</summary>
	public bool Enabled { get; init; }

	/// <summary>Gets the first name of the user.</summary>
	/// <remarks>
	/// The field value cannot be changed if the user synced with other <i>Clio</i> accounts.
	/// The user's profile will be synced within 24 hours to reflect the changes.
	/// </remarks>
	public string? First_Name { get; init; }

	/// <summary>Gets the user's initials.</summary>
	public string? Initials { get; init; }

	/// <summary>Gets the last name of the user.</summary>
	/// <remarks>
	/// The field value cannot be changed if the user synced with other <i>Clio</i> accounts.
	/// The user's profile will be synced within 24 hours to reflect the changes.
	/// </remarks>
	public string? Last_Name { get; init; }

	/// <summary>Gets the first and last name of the user.</summary>
	public string? Name { get; init; }

	/// <summary>Gets the user's phone number.</summary>
	public string? Phone_Number { get; init; }

	/// <summary>Gets the personal hourly rate of the user.</summary>
	/// <remarks>If the user's rate is not set, the rate on the <i>Matter</i> is used.</remarks>
	public decimal Rate { get; init; }

	/// <summary>Gets the user's time zone.</summary>
	/// <remarks>This setting determines the time shown on items in <i>Clio</i>.
	/// If the user's time zone is not set, the <i>Business Time Zone</i> on the account setting is used.</remarks>
	/// <example>"Eastern Time (UTC-05:00)".</example>
	public string? Time_Zone { get; init; }

	/// <summary>Gets the roles that the user has in the account.</summary>
	/// <remarks>
	/// <para>
	/// Using this field when sending new users will override the current values.
	/// The account owner role can only be specified for one user.
	/// The <see cref="Roles"/> field does not apply to contacts with the portal user type,
	/// as those users have a fixed <see cref="UserSubscriptionType.Limited"/> subscription.
	/// </para>
	/// <para>
	/// When a user is provided the role with id 1 (account owner),
	/// the <see cref="Account_Owner"/> field will automatically be set to true,
	/// while the previous account owner will be converted to an admin.
	/// </para>
	/// <para>
	/// Roles can be unassigned by sending the request with the <c>"id"</c> field
	/// and the <c>"_destroy"</c> field set to <see langword="true"/>.
	/// More on this can be found at
	/// <see href="https://docs.developers.clio.com/api-docs/clio-manage/users/#update-roles"/>.
	/// </para>
	/// </remarks>
	/// <example>"id":1 (Account Owner), "id":2 (Admin)</example>
	public ImmutableHashSet<string>? Roles { get; init; }

	/// <summary>Gets the type of subscription that the user has access to.</summary>
	public UserSubscriptionType Subscription_Type { get; init; }

	/// <summary>Gets the user's personal activity description used when creating activities.</summary>
	/// <remarks>If the user's activity description is not set, the activity description 'General Work' is displayed.</remarks>
	public IdReferenceJson<long, ActivityDescriptionJson>? Default_Activity_Description { get; init; }

	/// <summary>Gets the contact information associated to the user.</summary>
	/// <remarks>Required for users that access <strong>Clio Connect</strong>.</remarks>
	public IdReferenceJson<long, ContactJson>? Contact { get; init; }

	/// <summary>Gets the account information.</summary>
	public UserAccountJson? Account { get; init; }

	/// <summary>Gets the avatar.</summary>
	public AvatarJson? Avatar { get; init; }

	/// <summary>Gets the job title of the user.</summary>
	public UserJobTitleJson? Job_Title { get; init; }

	/// <summary>Gets notification methods for user.</summary>
	/// <remarks>
	/// These values may not be accessible for all users.
	/// Currently, notification methods can only be accessed by account owners.
	/// </remarks>
	public ImmutableArray<NotificationMethodJson>? Notification_Methods { get; init; }

	/// <summary>
	/// Builds the debugger summary by chaining onto the base summary, so whatever the base
	/// contributes comes first. The name is the main data, the email is appended after it, and the
	/// enabled flag is shown as a status. Nothing here checks Name or Email, so a user whose name
	/// or email is null still gets a summary. That case is left to how the builder's Add treats a
	/// null value. Because this method only reads properties, calling it never changes the record.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The chain order matters here. Each section accessor (Data, Postfix, Status) returns the
		// builder, so the next call continues from that section. Reordering the calls changes
		// which section a value lands in. Keep Status last so that the enabled flag stays separate
		// from the name and email text.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Email).Status.IsEnabled(Enabled);
	}
}
