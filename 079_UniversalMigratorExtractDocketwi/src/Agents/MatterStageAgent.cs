/*
 * Turns each matter stage from the injected MatterStageCache into one MatterStageFrame. The frame
 * holds the stage's id, name and created and updated times, plus a serialized copy of the whole
 * record. When Include_MatterStage is disabled, the item yields nothing.
 */
namespace UniversalMigrator.Extract.Docketwise.Agents;

class MatterStageAgent : Agent<MatterStage, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }

    public required MatterStageCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
    {
        // Interpolation turns the Id into text whatever its type, so an Id of 42 becomes "42".
        string id = $"{Input.Id}";

        if (Include_MatterStage.IsEnabled())
        {
            MatterStageFrame frame = new()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Name,
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At },
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            };

            yield return frame.Create();
        }
    }

    /// <summary>
    /// The injected cache itself is enumerated as the item source.
    /// </summary>
    protected override IAsyncEnumerable<MatterStage> GetItemsAsync(CancellationToken Token) => Cache;
}
