/*
 * Immutable record for one PracticePanther user list entry: names, email, role, hourly rate,
 * enabled flag and login time. Its debugger summary pairs display name and email with the enabled
 * state.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record UserListJson : JsonBase
{
	public DateTimeOffset CreatedDate { get; init; }

	public string FirstName { get; init; } = "";

	public string LastName { get; init; } = "";

	public string MiddleName { get; init; } = "";

	public string Email { get; init; } = "";

	/// <summary>
	/// This is the only nullable date here, so null means no value was supplied, unlike
	/// CreatedDate.
	/// </summary>
	public DateTimeOffset? LastLoginDate { get; init; }

	public bool IsEnabled { get; init; }

	public RoleReferenceJson Role { get; init; }

	public decimal HourlyRate { get; init; }

	public string DisplayName { get; init; } = "";

	public string Name { get; init; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// DisplayName and Email are added together as the data part, and IsEnabled sets the
		// status.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add<string>([DisplayName, Email]).Status.IsEnabled(IsEnabled);
	}
}
