/*
 * Specializes the base activity party endpoint for ActivityPartyJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class ActivityPartyEndpoint : UniversalMigrator.Connectivity.DynamicsBase.ActivityPartyEndpointBase<ActivityPartyJson, ApiClient>;
