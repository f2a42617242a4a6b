/*
 * Agent options record that adds a cached API client to QueryExtractorAgentOptionsBase; the client
 * is either set through init or copied from MigrationEngineOptions, where the ! lets a null client
 * be stored as is.
 */
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IxroNo.Clio;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents
{
    internal record AgentOptions : QueryExtractorAgentOptionsBase
    {
        public CachedApiClient ApiClient
        {
            get => apiClient;
            init => apiClient = value;
        }
        private readonly CachedApiClient apiClient = default!;

        public AgentOptions()
        {
        }


        public AgentOptions(MigrationEngineOptions Options)
        {
            this.ApiClient = Options.ApiClient!;
        }
    }
}
