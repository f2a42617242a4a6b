/*
 * Uses the shared team record as it is, adding no columns.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record TeamJson : DynamicsBase.TeamBaseJson
{
	#region Members

	#endregion
}
