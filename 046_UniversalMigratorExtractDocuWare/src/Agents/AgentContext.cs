/*
 * Holds the API client and the user that an agent uses for one item.
 */
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal record AgentContext
    : DisplayRecord
{
    public required ApiClient ApiClient { get; init; }

    public required UserJson User { get; init; }
}
