/*
 * Base for the PcLaw extract agents: items are streamed from the legacy database by data type, and
 * subclasses convert each one into packets.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PcLaw2021.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
    
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

    /// <summary>
    /// Unknown statuses fall through to New, the same as Active.
    /// </summary>
    protected static PacketStatus GetPacketStatus(RecordStatus Input)
        => Input switch
        {
            RecordStatus.Active => PacketStatus.New,
            RecordStatus.Archived => PacketStatus.Archived,
            RecordStatus.Deleted => PacketStatus.Deleted,
            _ => PacketStatus.New
        };
}
