/*
 * Directory endpoint whose name, "StaffRoles", GetName supplies to the base.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class StaffRoleEndpoint : MiniDirectoryEntryEndpoint<StaffRoleJson>
{
	protected override string GetName() =>
		"StaffRoles";
}
