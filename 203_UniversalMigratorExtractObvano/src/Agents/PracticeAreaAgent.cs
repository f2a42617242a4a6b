/*
 * Converts each practice area record into a practice area packet with its name, timestamps and
 * serialized source. It yields nothing when the practice area include switch is off.
 */
namespace UniversalMigrator.Extract.Obvano.Agents;

internal class PracticeAreaAgent
    : Agent<PracticeAreaJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaJson Input, QueryExtractorInputContext InputContext)
    {
        string Id = Input.Id ?? String.Empty;

        if (Include_PracticeArea.IsEnabled())
        {
            Frame<PracticeAreaPacket> Output = new();

            Output.Original.Id = Id;

            Output.Original.Subject = Input.Name ?? String.Empty;
            Output.Original.Created.At = Input.Created;
            // Only a non-null Modified is passed through WithOffset; null stays null.
            Output.Original.Updated.At = Input.Modified?.WithOffset();

            Output.Source.Content = Serialize(Input);

            yield return Output.Create();
        }
    }
}
