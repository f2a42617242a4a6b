/*
 * Binds the generic table endpoint to the appointment table name; callers supply the record and
 * API client types.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class AppointmentEndpointBase<TDefaultJson, TApiClient> : TableEndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : JsonBase, new()
	where TApiClient : ApiClientBase
{
	public AppointmentEndpointBase() : base(EndpointTablesBase.Appointment) { }
}
