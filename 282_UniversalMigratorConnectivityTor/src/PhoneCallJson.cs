/*
 * Uses the shared phone call record as it is, adding no columns.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record PhoneCallJson : DynamicsBase.PhoneCallBaseJson
{
	#region Members

	#endregion
}
