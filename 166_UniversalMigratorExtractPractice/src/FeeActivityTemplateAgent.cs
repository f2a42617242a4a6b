/*
 * Turns each cached item record into one fee activity template packet. The generic agent streams
 * items from its Cache, and ConvertItemAsync maps each item's status, id, code, description and
 * rate into a frame with the serialized source record. The active and archived subclasses only
 * choose the cache and status provider.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class FeeActivityTemplateAgent_Active :
FeeActivityTemplateAgent<ItemCache_Active, ActivePacketStatusProvider>
{
    #region Lifetime
    #endregion
}


internal class FeeActivityTemplateAgent_Archived :
FeeActivityTemplateAgent<ItemCache_Archived, ArchivedPacketStatusProvider>
{
    #region Lifetime
    #endregion
}


/// <summary>
/// Both type parameters are fixed by the subclasses, so the same mapping serves active and archived
/// items.
/// </summary>
internal class FeeActivityTemplateAgent<TCache, TPacketStatusProvider> :
Agent<ItemJson, Include_FeeActivityTemplate, TPacketStatusProvider>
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

        // Rate.GetValueOrDefault() means a null rate becomes the type's default value rather than
        // null in the total override.
        Frame<FeeActivityTemplatePacket> packet = new()
        {
            Original =
            {
                Status = status,
                Id = Input.Id,
                ReferenceCode = Input.Code.Coalesce(),
                Subject = Input.Description.Coalesce(),

                Total =
                {
                    Override = Input.Rate.GetValueOrDefault(),
                },
            },

            Source =
            {
                Content = Serialize(Input),
            },
        };
        yield return packet.WithMeta(Input).Create();
    }

    /// <summary>
    /// Items stream straight from Cache, which must be set at construction because it is a required
    /// init property.
    /// </summary>
    protected override IAsyncEnumerable<ItemJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
    #endregion
}
