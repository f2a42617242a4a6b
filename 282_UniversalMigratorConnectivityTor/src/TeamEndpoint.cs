/*
 * Specializes the base team endpoint for TeamJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class TeamEndpoint : UniversalMigrator.Connectivity.DynamicsBase.TeamEndpointBase<TeamJson, ApiClient>;
