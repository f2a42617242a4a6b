/*
 * Narrows the generic ApiClientInfoResults to Tornedex SystemUserJson users and ApiClient clients.
 * The copy constructor turns a generic result into this type by copying its seven listed
 * properties, so only those values carry over.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Common.Tornedex.Agents;

/// <inheritdoc/>
public record ApiClientInfoResults : ApiClientInfoResults<SystemUserJson, ApiClient>
{
	/// <inheritdoc/>
  public ApiClientInfoResults() {}

	/// <inheritdoc/>
  public ApiClientInfoResults(ApiClientInfoResults<SystemUserJson, ApiClient> Results)
  {
    this.ApiClients = Results.ApiClients;
    this.ByClient = Results.ByClient;
    this.ByUser = Results.ByUser;
    this.ByClients = Results.ByClients;
    this.ByUsers = Results.ByUsers;
    this.DefaultClient = Results.DefaultClient;
    this.DefaultUser = Results.DefaultUser;
  }
}
