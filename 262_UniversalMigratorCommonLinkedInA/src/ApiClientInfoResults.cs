/*
 * Gives the generic client-info results a LinkedIn-typed record form, with an empty constructor
 * and a copying constructor.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LinkedIn;

namespace UniversalMigrator.Common.LinkedIn.Agents
{
    public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<ContactJson, ApiClient>
    {
        public ApiClientInfoResults()
        {
        }

        /// <summary>
        /// Copies seven lookup properties from a base results instance into this record.
        /// </summary>
        public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<ContactJson, ApiClient> Results)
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
}
