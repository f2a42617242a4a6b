/*
 * Carries an API client and an email user record together as one display record.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.NetDocuments;

internal record AgentContext : DisplayRecord
{
    public required ApiClient ApiClient { get; init; }

    public required EmailUserJson User { get; init; }
}
