/*
 * Extends the injector context with the API client, user and library that Agent supplies.
 */
namespace UniversalMigrator.Inject.IManageWork.Agents;

internal record AgentContext : ConcurrentInjectorAgent9Context
{
    public required ApiClient? ApiClient { get; init; }

    public required UserJson? User { get; init; }

    public required LibraryJson? Library { get; init; }
}
