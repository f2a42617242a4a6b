/*
 * Zoho-specific form of the generic API client info results record, so agents can pass the Zoho
 * type around. Its second constructor turns a generic result into this type by copying all seven
 * of its members.
 */
#region Imports

#region Directives

using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Troubleshooting;

#endregion

#endregion

namespace UniversalMigrator.Common.Zoho.Agents
{
    public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
    {
        /// <summary>
        /// Leaves every member at its default for callers that set values themselves.
        /// </summary>
        public ApiClientInfoResults()
        {
        }

        /// <summary>
        /// Copies each member of the generic result into the matching member, so both hold the same
        /// lookups and defaults.
        /// </summary>
        public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results)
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
