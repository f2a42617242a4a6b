using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using UriBuilderFluent;


namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents the security access permissions assigned to a matter in LeanLaw.
/// Groups permission flags by area. Each area is a separate record, so an area missing from the
/// JSON leaves that property null rather than all-false flags.
/// </summary>
public record MatterJsonPermissions : JsonRecord
{
	/// <summary>
	/// Gets the collection of rights to  work expense transactions for the matter.
	/// </summary>
	/// <value>The expenses.</value>
	/// <seealso cref="MatterJsonPermissionsExpenses" />
	public MatterJsonPermissionsExpenses Expenses { get; init; }

	/// <summary>
	/// Gets the list of purchase order matter rights assigned to this matter.
	/// </summary>
	/// <value>The purchases.</value>
	/// <seealso cref="MatterJsonPermissionsPurchases" />
	public MatterJsonPermissionsPurchases Purchases { get; init; }

	/// <summary>
	/// Gets the package of rights assigned to invoices for the matter.
	/// </summary>
	/// <value>The revenues.</value>
	/// <seealso cref="MatterJsonPermissionsRevenues" />
	public MatterJsonPermissionsRevenues Revenues { get; init; }

	/// <summary>
	/// Gets the rights granted to working with reports that include the matter.
	/// </summary>
	/// <value>The reports.</value>
	/// <seealso cref="MatterJsonPermissionsReports" />
	public MatterJsonPermissionsReports Reports { get; init; }

	/// <summary>
	/// Gets the capabilities available to the user for the matter in transactions and reports related to time.
	/// </summary>
	/// <value>The time.</value>
	/// <seealso cref="MatterJsonPermissionsTime" />
	public MatterJsonPermissionsTime Time { get; init; }

	/// <summary>
	/// Gets the entitlements attributed to the user for working with the matter in client trust ledgers.
	/// </summary>
	/// <value>The trust.</value>
	/// <seealso cref="MatterJsonPermissionsTrust" />
	public MatterJsonPermissionsTrust Trust { get; init; }

	public MatterJsonPermissionsAccounts Accounts { get; init; }

	public MatterJsonPermissionsCharges Charges { get; init; }

	public MatterJsonPermissionsBilling Billing { get; init; }

	public MatterJsonPermissionsMatters Matters { get; init; }

	public MatterJsonPermissionsFirm Firm { get; init; }
}
