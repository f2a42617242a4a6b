/*
 * Supplies contact roles for caching straight from the API's role listing.
 */
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ContactRoleApiCache : ApiCache<ContactRoleJson, string>
{
	/// <summary>
	/// Overrides the base id so that a role is keyed by its name.
	/// </summary>
	protected override string? GetId(ContactRoleJson Input)
	{
		return Input.Name.Coalesce();
	}

	protected override IAsyncEnumerable<ContactRoleJson> GetValuesAsync(ApiClient ApiClient)
	{
		return ApiClient.ContactRoles.ListAsync();
	}
}
