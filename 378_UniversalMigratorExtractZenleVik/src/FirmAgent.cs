/*
 * Takes the single firm record held in a cache and turns it into an office packet for the
 * migration. GetItemsAsync yields that one record, and ConvertItemAsync builds one office frame
 * from it while the office include option is enabled. The frame carries the serialized record and
 * its view link as its source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZenleVik.Agents;
namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class FirmAgent : Agent<FirmJson, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }
    public required FirmApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(FirmJson Input, QueryExtractorInputContext InputContext)
    {
        // The id is derived from the firm's name.
        var resource_id = GetFirmId(Input.Name);

        if (Include_Office.IsEnabled())
            yield return new Frame<OfficePacket>()
            {
                Original =
                {
                    Id = resource_id,
                    Subject = Input.Name ?? ""
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();
  }

    protected override async IAsyncEnumerable<FirmJson> GetItemsAsync(CancellationToken Token)
    {
        var firm = Cache.Value;
        // A null cache value yields no items, so no packet is produced.
        if (firm is not null)
            yield return firm;
    }
}
