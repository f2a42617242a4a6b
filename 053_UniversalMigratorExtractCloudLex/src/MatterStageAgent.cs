/*
 * Emits matter stage packets for a two-level stage tree read from the cache: one for each
 * top-level status and one for each of its children, linked back to the parent. Both are gated by
 * the same include option, and each packet carries the serialized source item and its view link.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

internal class MatterStageAgent() : Agent<ConfigurationJsonMatterStatus1, Include_Any>
{
    public required Include_MatterStage Include_MatterStage
    {
        protected get;
        init;
    }

    public required MatterStatus1ApiCache Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ConfigurationJsonMatterStatus1 Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Computed before the check because both the top-level packet and every child's parent
        // link use it.
        String ParentId = GetMatterStage1Id(Input.Id);

        if (this.Include_MatterStage.IsEnabled())
            yield return new Frame<MatterStagePacket>
            {
                Original =
                {
                    Id = ParentId,
                    Subject = Input.Name ?? nameof (Unknown)
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();

        if (this.Include_MatterStage.IsEnabled())
            foreach (ConfigurationJsonMatterStatus2 item in Input.Children.EmptyIfNull())
                yield return new Frame<MatterStagePacket>
                {
                    Original =
                    {
                        Id = GetMatterStage2Id(item.Id),
                        Subject = item.Name ?? nameof (Unknown),
                        ParentMatterStage =
                        {
                            Id = ParentId
                        }
                    },
                    Source =
                    {
                        Content = Serialize(item),
                        View_Url = GetViewUrl(item)
                    }
                }.Create();
    }

    protected override IAsyncEnumerable<ConfigurationJsonMatterStatus1> GetItemsAsync(CancellationToken Token) => Cache;
}
