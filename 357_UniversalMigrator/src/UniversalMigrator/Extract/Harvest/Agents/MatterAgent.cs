/*
 * Turns each cached project record into one matter packet, and only when the matter include option
 * is enabled. GetItemsAsync returns the injected cache unfiltered, and ConvertItemAsync maps
 * fields one to one. The raw record is also serialized as the source content.
 */
namespace UniversalMigrator.Extract.Harvest.Agents;

internal class MatterAgent : Agent<ProjectJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }

    public required JsonCache<ProjectJson> Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ProjectJson Input,
        QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_Matter, false))
        {
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = ActiveStatus(Input),
                    Id = id,

                    ReferenceCode = Input.Code ?? string.Empty,

                    Subject = Input.Name ?? string.Empty,
                    Description = Input.Notes ?? string.Empty,

                    Date_Closed = Input.Ends_On,
                    Date_Opened = Input.Starts_On,

                    ClientContact =
                    {
                        Id = GetCompanyId(Input.Client?.Id)
                    },

                    Created =
                    {
                        At = Input.Created_At
                    },

                    Updated =
                    {
                        At = Input.Updated_At
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<ProjectJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
