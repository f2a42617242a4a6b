using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal abstract partial class Agent<TPacket, TJson, TOptions>
{
    /// <summary>
    /// What a filter may compare rows with before any item runs: the client's signed-in user, known
    /// once the client info phase has run.
    /// </summary>
    protected FilterContext Context => new() { User = ApiClients.DefaultUser };

    protected sealed record FilterContext
    {
        public required UserJson? User { get; init; }
    }
}
