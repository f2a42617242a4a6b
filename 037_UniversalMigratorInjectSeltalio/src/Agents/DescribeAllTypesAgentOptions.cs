/*
 * Options for the describe-all-types agent. The engine-options constructor enables it from the
 * debug flag.
 */
namespace UniversalMigrator.Inject.Seltalio.Agents;

internal record DescribeAllTypesAgentOptions : AgentOptions
{
    public DescribeAllTypesAgentOptions() : base() { }
    public DescribeAllTypesAgentOptions(MigrationEngineOptions Options)
        : base(Options)
    {
        this.Enabled = Options.Debug_Describe_All_Types;
    }
}
