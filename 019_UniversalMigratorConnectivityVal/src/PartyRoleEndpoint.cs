/*
 * Directory endpoint whose name, "PartyRoles", GetName supplies to the base.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class PartyRoleEndpoint : MiniDirectoryEntryEndpoint<PartyRoleJson>
{
	protected override string GetName() =>
		"PartyRoles";
}
