/*
 * Turns each office from the cached location query into an office packet whose parent office is
 * the firm. GetItemsAsync hands back the location cache unchanged. ConvertItemAsync derives the
 * office id from the location id and the firm id from the cached firm's name, then yields one
 * frame only while the office include switch is enabled.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

class OfficeAgent
    : Agent<Connectivity.ZenleVik.OfficeJson, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_Office Include_Office { protected get; init; }
    public required Common.ZenleVik.Agents.LocationApiCache Cache { protected get; init; }
    public required UniversalMigrator.Common.ZenleVik.Agents.FirmApiCache Firm { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Connectivity.ZenleVik.OfficeJson Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        string PacketId
            = GetLocationId((long)Input.Id);

        string FirmId
            = GetFirmId(Firm.Value?.Name);

        if (Include_Office.IsEnabled())
        {
            yield return new Storage.Frame<Storage.OfficePacket>()
            {
                Original =
                {
                    Id = PacketId,
                    Subject =
                        Input.Name ?? 
                        Fakes.Company.CompanyName(),
                    ParentOffice = { Id = FirmId }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<Connectivity.ZenleVik.OfficeJson> GetItemsAsync(CancellationToken Token)
        => this.Cache;
}
