/*
 * Uses the shared role record as it is, adding no columns.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record RoleJson : DynamicsBase.RoleBaseJson
{
	#region Members

	#endregion
}
