/*
 * Directory endpoint whose name, "ProviderRoles", GetName supplies to the base.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class ProviderRoleEndpoint : MiniDirectoryEntryEndpoint<ProviderRoleJson>
{
	protected override string GetName() =>
		"ProviderRoles";
}
