using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

/// <summary>
/// Emits one office packet per firm of the legacy database, as the other extractors turn a firm into
/// an office.
/// </summary>
internal class FirmAgent : Agent<Firm, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Firm Input, QueryExtractorInputContext InputContext)
    {
        if (Include_Office.IsEnabled())
            yield return new Frame<OfficePacket>()
            {
                Original =
                {
                    Id = $"{Input.Id}",
                    Subject = Input.Name,
                    Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                    Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                },
            }.Create();
    }
}
