/*
 * Specializes the base appointment endpoint for AppointmentJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class AppointmentEndpoint : UniversalMigrator.Connectivity.DynamicsBase.AppointmentEndpointBase<AppointmentJson, ApiClient>;
