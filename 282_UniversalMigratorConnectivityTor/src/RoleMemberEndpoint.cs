/*
 * Specializes the base role member endpoint for RoleMemberJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class RoleMemberEndpoint : UniversalMigrator.Connectivity.DynamicsBase.RoleMemberEndpointBase<RoleMemberJson, ApiClient>;
