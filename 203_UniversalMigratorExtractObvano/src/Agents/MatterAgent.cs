/*
 * Maps each matter record from the cached API query into a matter packet with client contact and
 * practice area references. It yields one packet per record when the matter include switch is on,
 * and none otherwise.
 */
namespace UniversalMigrator.Extract.Obvano.Agents;

internal class MatterAgent
    : Agent<MatterJson, Include_Any>
{
    public required Include_Matter Include_Matter
    { protected get; init; }

    public required MatterApiQuery Cache
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
    {
        string Id = Input.Id ?? String.Empty;

        if (Include_Matter.IsEnabled())
        {
            Frame<MatterPacket> Output = new();

            Output.Original.Id = Id;
            // String interpolation turns a null ReferenceId into an empty string instead of
            // throwing.
            Output.Original.ReferenceCode = $"{Input.ReferenceId}";
            Output.Original.Subject = Input.Name ?? String.Empty;
            Output.Original.Description = Input.Description ?? String.Empty;

            Output.Original.ClientContact.Id = Input.Client ?? String.Empty;
            Output.Original.PracticeArea.Id = Input.MatterClass?.Id ?? String.Empty;
            Output.Original.Created.At = Input.Created;
            // A null Modified leaves Updated.At null; only present values go through WithOffset.
            Output.Original.Updated.At = Input.Modified?.WithOffset();

            Output.Source.Content = Serialize(Input);

            yield return Output.Create();
        }
    }
    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
