/*
 * Specializes the base phone call endpoint for PhoneCallJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class PhoneCallEndpoint : UniversalMigrator.Connectivity.DynamicsBase.PhoneCallEndpointBase<PhoneCallJson, ApiClient>;
