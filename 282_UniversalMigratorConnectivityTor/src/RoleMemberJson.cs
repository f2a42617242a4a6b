/*
 * Uses the shared role member record as it is, adding no columns.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record RoleMemberJson : DynamicsBase.RoleMemberBaseJson
{
	#region Members

	#endregion
}
