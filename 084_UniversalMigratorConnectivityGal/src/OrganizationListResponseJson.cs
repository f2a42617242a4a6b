/*
 * Response record that wraps a list of organization entries.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Represents an organization. 
/// </summary>
public record OrganizationListResponseJson : ResponseJson
{
	/// <summary>
	/// Defaults to an empty list rather than null.
	/// </summary>
	public ImmutableList<OrganizationListResponseItemJson> Organizations
	{
		get;
		init;
	} = ImmutableList.Create<OrganizationListResponseItemJson>();
}
