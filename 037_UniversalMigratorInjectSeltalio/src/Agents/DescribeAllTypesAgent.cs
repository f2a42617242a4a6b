/*
 * An agent that holds a full schema cache but produces no output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class DescribeAllTypesAgent : AgentBase<DescribeAllTypesAgentOptions, NoAgentArgs>
{
    public required FullSchemaApiCache ObjectTypes { protected get; init; }
    
    protected override async IAsyncEnumerable<object> InvokeInternalAsync(CancellationToken Token)
    {
        // Ends the async iterator at once, so a call yields an empty sequence.
        yield break;
    }
}
