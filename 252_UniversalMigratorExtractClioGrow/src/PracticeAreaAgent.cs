/*
 * Turns each matter type from the query into a practice area packet, keyed by the type id, with
 * the type name as subject and the serialized record and view link as source. GetItemsAsync
 * supplies the items and ConvertItemAsync handles them one at a time, emitting nothing while the
 * practice area option is disabled.
 */
namespace UniversalMigrator.Extract.ClioGrow.Agents;



class PracticeAreaAgent : Agent<MatterTypeJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required MatterTypeApiQuery Cache { protected get; init; }



    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterTypeJson Input, QueryExtractorInputContext InputContext)
    {
        var Key = $"{Input.Id}";

        if (Include_PracticeArea.IsEnabled())
        {
            yield return new Frame<PracticeAreaPacket>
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

    protected override IAsyncEnumerable<MatterTypeJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
