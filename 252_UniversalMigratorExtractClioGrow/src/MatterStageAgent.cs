/*
 * Turns each matter stage from the cache into one packet, keyed by the stage id, with the stage
 * name as subject and the serialized record and view link as source. GetItemsAsync supplies the
 * stages and ConvertItemAsync handles them one by one, emitting nothing while the stage include
 * option is off.
 */
namespace UniversalMigrator.Extract.ClioGrow.Agents;



class MatterStageAgent : Agent<MatterStageJson, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    public required MatterStageApiCache Cache { protected get; init; }



    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStageJson Input, QueryExtractorInputContext InputContext)
    {
        var Key = $"{Input.Id}";

        if (Include_MatterStage.IsEnabled())
        {
            yield return new Frame<MatterStagePacket>
            {
                Original =
                {
                    Id = Key,
                    Subject = Input.Name.Coalesce()
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<MatterStageJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
