/*
 * Five expense permission flags; any flag not set at initialization is false, and equality
 * compares all five.
 */
#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record MatterJsonPermissionsExpenses : System.Text.Json.JsonRecord
{
	public bool View { get; init; }

	public bool Create { get; init; }

	public bool Assign { get; init; }

	public bool Import { get; init; }

	public bool AssignToExpense { get; init; }
}
