/*
 * Uses the shared team member record as it is, adding no columns.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record TeamMemberJson : DynamicsBase.TeamMemberBaseJson
{
	#region Members

	#endregion
}
