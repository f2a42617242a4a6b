using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using UriBuilderFluent;


namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents the trust ledger permissions assigned to a matter in LeanLaw.
/// </summary>
public record MatterJsonPermissionsTrust : JsonRecord
{
	/// <summary>
	/// Gets a value indicating whether the user has the 'view' permission for the matter row in the trust ledger.
	/// </summary>
	public bool View { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'deposit' permission for the matter row in the trust ledger.
	/// </summary>
	public bool Deposit { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'pay' permission for the matter row in the trust ledger.
	/// </summary>
	public bool Pay { get; init; }
}
