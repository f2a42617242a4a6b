/*
 * Turns each cached item record into one time activity template packet carrying status, id, code,
 * description and hourly rate, plus the serialized source record. The active and archived
 * subclasses differ only in the cache and status provider they supply.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class TimeActivityTemplateAgent_Active :
TimeActivityTemplateAgent<ItemCache_Active, ActivePacketStatusProvider>
{
    #region Lifetime
    #endregion
}


internal class TimeActivityTemplateAgent_Archived :
TimeActivityTemplateAgent<ItemCache_Archived, ArchivedPacketStatusProvider>
{
    #region Lifetime
    #endregion
}


internal class TimeActivityTemplateAgent<TCache, TPacketStatusProvider> :
Agent<ItemJson, Include_TimeActivityTemplate, TPacketStatusProvider>
where TCache :
#region Implementation
IAsyncEnumerable<ItemJson>
#endregion
where TPacketStatusProvider :
#region Implementation
PacketStatusProvider
#endregion
{
    #region Properties

    public required TCache Cache { protected get; init; }

    #endregion
    #region Methods

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ItemJson Input, QueryExtractorInputContext InputContext)
    {
        PacketStatus status = GetPacketStatus(Input);

        // Unlike the fee template, the rate is kept as an hourly rate and passed through
        // unchanged, with no total override.
        Frame<TimeActivityTemplatePacket> packet = new()
        {
            Original =
            {
                Status = status,
                Id = Input.Id,
                ReferenceCode = Input.Code.Coalesce(),
                Subject = Input.Description.Coalesce(),

                HourlyRate = Input.Rate,
            },

            Source =
            {
                Content = Serialize(Input),
            },
        };
        yield return packet.WithMeta(Input).Create();
    }

    /// <summary>
    /// Items come straight from Cache, a required init property, so it is set when the agent is
    /// created.
    /// </summary>
    protected override IAsyncEnumerable<ItemJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
    #endregion
}
