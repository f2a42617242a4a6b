/*
 * Specializes the base email endpoint for EmailJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class EmailEndpoint : UniversalMigrator.Connectivity.DynamicsBase.EmailEndpointBase<EmailJson, ApiClient>;
