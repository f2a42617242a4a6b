/*
 * A user of the firm as read from the service's JSON: a status, billing initials, names and
 * contact texts on top of the long id from JsonBase<long>. Its debugger summary adds the first and
 * last name after the base's part.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// One user (timekeeper) of the firm.
/// </summary>
public record UserJson : JsonBase<long>
{
	public UserStatus UserStatus { get; init; }

	public string? BillingInitials { get; init; }

	public string? FirstName { get; init; }

	public string? LastName { get; init; }

	public string? Email { get; init; }

	public string? Fax { get; init; }

	public string? OfficePhone { get; init; }

	public string? Title { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(FirstName, LastName);
}
