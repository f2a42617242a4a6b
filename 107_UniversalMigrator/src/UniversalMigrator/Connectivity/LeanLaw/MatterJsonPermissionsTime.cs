using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using UriBuilderFluent;


namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents the time entry permissions assigned to a matter in LeanLaw.
/// </summary>
public record MatterJsonPermissionsTime : JsonRecord
{
	/// <summary>
	/// Gets a value indicating whether the user has the 'create_self' permission, to add time on their own behalf, for the matter.
	/// </summary>
	public bool CreateSelf { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'create_others' permission, to add time on anyone else's behalf, for the matter.
	/// </summary>
	public bool CreateOthers { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'rates' permission to edit the hourly fees for the matter.
	/// </summary>
	public bool Rates { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'view_rates' permission, to see but not change, the hourly rates for the matter.
	/// </summary>
	public bool ViewRates { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'edit_rates' capability for this matter.
	/// </summary>
	/// <remarks>It is unknown what the difference is between this and <see cref="Rates"/>.</remarks>
	public bool EditRates { get; init; }
}
