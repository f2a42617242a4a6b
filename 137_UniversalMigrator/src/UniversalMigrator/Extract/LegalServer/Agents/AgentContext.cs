/*
 * Extends the extractor input context so that LegalServer agents also receive their API client.
 */
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Extract.Agents;

namespace UniversalMigrator.Extract.LegalServer.Agents;

internal record AgentContext : QueryExtractorInputContext
{
    public required ApiClient ApiClient { get; init; }
}
