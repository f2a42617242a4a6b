/*
 * Uses the shared task entry record as it is, adding no columns.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record TaskEntryJson : DynamicsBase.TaskEntryBaseJson
{
	#region Members

	#endregion
}
