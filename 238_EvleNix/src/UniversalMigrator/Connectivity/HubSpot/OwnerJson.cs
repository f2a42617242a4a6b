/*
 * An owner record whose display uses its own Email and names rather than Properties values; UserId
 * is kept but not displayed.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public record OwnerJson : CustomObjectJson
{
	public required string? Email { get; init; }
	public string? FirstName { get; init; }
	public string? LastName { get; init; }
	public long? UserId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Email)
		.Postfix.Add(new[] { FirstName, LastName });
}
