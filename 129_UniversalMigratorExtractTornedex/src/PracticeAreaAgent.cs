/*
 * Converts each practice area record into a practice area packet holding its id and subject, with
 * the serialized record and its view url as the source. When the practice area include is
 * disabled, the record yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Tornedex.Agents;
internal class PracticeAreaAgent : QueryAgent<PracticeAreaJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A missing id or subject becomes an empty string.
        string Id = Input.Id ?? "";

        if (Include_PracticeArea.IsEnabled())
        {
            Frame<PracticeAreaPacket> Result = new()
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Subject ?? "",
                }
            };

            Result.Source.Content = Serialize(Input);
            Result.Source.View_Url = GetViewUrl(Input);
            yield return Result.WithMeta(Input).Create();
        }
    }
}
