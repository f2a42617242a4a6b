/*
 * Binds the base account endpoint logic to AccountJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class AccountEndpoint : UniversalMigrator.Connectivity.DynamicsBase.AccountEndpointBase<AccountJson, ApiClient>;
