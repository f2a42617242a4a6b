/*
 * Specializes the base team member endpoint for TeamMemberJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class TeamMemberEndpoint : UniversalMigrator.Connectivity.DynamicsBase.TeamMemberEndpointBase<TeamMemberJson, ApiClient>;
