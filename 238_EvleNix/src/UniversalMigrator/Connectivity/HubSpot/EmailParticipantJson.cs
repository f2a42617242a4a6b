/*
 * One email participant, whose debugger display shows the address, then first and last name
 * together as a postfix.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public record EmailParticipantJson : DisplayRecord
{
	/// <summary>
	/// The required modifier forces every initializer to set Email, yet null is still allowed.
	/// </summary>
	public required string? Email { get; init; }
	public string? FirstName { get; init; }
	public string? LastName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Email)
		.Postfix.Add(new[] { FirstName, LastName });
}
