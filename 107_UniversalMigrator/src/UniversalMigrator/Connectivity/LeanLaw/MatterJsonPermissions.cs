#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Groups permission flags by area. Each area is a separate record, so an area missing from the
/// JSON leaves that property null rather than all-false flags.
/// </summary>
public record MatterJsonPermissions : System.Text.Json.JsonRecord
{
	public MatterJsonPermissionsAccounts Accounts { get; init; }

	public MatterJsonPermissionsTime Time { get; init; }

	public MatterJsonPermissionsExpenses Expenses { get; init; }

	public MatterJsonPermissionsCharges Charges { get; init; }

	public MatterJsonPermissionsBilling Billing { get; init; }

	public MatterJsonPermissionsTrust Trust { get; init; }

	public MatterJsonPermissionsMatters Matters { get; init; }

	public MatterJsonPermissionsReports Reports { get; init; }

	public MatterJsonPermissionsFirm Firm { get; init; }
}
