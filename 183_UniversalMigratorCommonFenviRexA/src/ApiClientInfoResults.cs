/*
 * Concrete FenviRex results record whose copy constructor re-types a generic result by copying
 * each of its seven properties.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.FenviRex.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
  public ApiClientInfoResults() { }
  public ApiClientInfoResults(ApiClientInfoResults<UserJson, ApiClient> Results)
  {
    ApiClients = Results.ApiClients;
    ByClient = Results.ByClient;
    ByUser = Results.ByUser;
    ByClients = Results.ByClients;
    ByUsers = Results.ByUsers;
    DefaultClient = Results.DefaultClient;
    DefaultUser = Results.DefaultUser;
  }
}
