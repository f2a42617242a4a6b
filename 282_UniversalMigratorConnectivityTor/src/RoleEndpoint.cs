/*
 * Specializes the base role endpoint for RoleJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class RoleEndpoint : UniversalMigrator.Connectivity.DynamicsBase.RoleEndpointBase<RoleJson, ApiClient>;
