/*
 * Lists all workflows with one call to the shared JSON list helper on the workflow search path.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Lawcus;

public partial class WorkflowEndpoint : ListAllEndpoint<WorkflowJson>
{
    public override Task<ImmutableArray<WorkflowJson>> ListAsync(CancellationToken Token = default)
        => GetJsonListAsync<WorkflowJson>(WorkflowSearchPath, Token);
}
