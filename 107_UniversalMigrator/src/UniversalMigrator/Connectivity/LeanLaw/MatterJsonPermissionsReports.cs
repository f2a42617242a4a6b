using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using UriBuilderFluent;


namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents the reports permissions assigned to a matter in LeanLaw.
/// </summary>
public record MatterJsonPermissionsReports : JsonRecord
{
	/// <summary>
	/// Gets a value indicating whether the user has the 'view' permission for the matter in reports.
	/// </summary>
	public bool View { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'revenue' permission for the matter in reports.
	/// </summary>
	public bool Revenue { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'revenue_attorney' permission for the matter in reports.
	/// </summary>
	public bool RevenueAttorney { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'my_revenue' permission for the matter in reports.
	/// </summary>
	public bool MyRevenue { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user has the 'billable' permission for the matter in reports.
	/// </summary>
	public bool Billable { get; init; }
}
