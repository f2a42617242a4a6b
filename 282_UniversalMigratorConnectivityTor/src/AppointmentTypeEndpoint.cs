/*
 * Binds the EndpointTables.AppointmentType table to the AppointmentTypeJson record type and the
 * ApiClient client type.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public class AppointmentTypeEndpoint : DynamicsBase.TableEndpointBase<AppointmentTypeJson, ApiClient>
{
	#region Constructors

	public AppointmentTypeEndpoint()
	: base(EndpointTables.AppointmentType)
	{
	}

	#endregion
}
