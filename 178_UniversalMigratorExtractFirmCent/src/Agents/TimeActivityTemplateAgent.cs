/*
 * Turns time activity categories from the injected Cache query into time-activity template
 * packets. GetItemsAsync returns Cache, and ConvertItemAsync yields one packet per category. While
 * the Include_TimeActivityTemplate check fails, no packet is produced for any category.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;

// ReSharper disable TooManyChains
// ReSharper disable RedundantToStringCall
// ReSharper disable InconsistentNaming
#pragma warning disable CS8354,CA1822

using TQuery = UniversalMigrator.Connectivity.FirmCentral.TimeActivityCategoryJson;
using TSchemas = UniversalMigrator.Agents.Include_Any;


namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class TimeActivityTemplateAgent : Agent<TQuery, TSchemas>
{
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
    public required TimeActivityCategoryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TQuery Input, QueryExtractorInputContext InputContext)
    {
        // A missing Id falls back to default before SafeFirmCentralId is applied.
        var id = FirmCentralHelpers.SafeFirmCentralId(Input.Id ?? default);
        if (Include_TimeActivityTemplate.IsEnabled(false))
        {
            var Data = new Frame<TimeActivityTemplatePacket>();
            // Inactive categories are stored as archived, and active ones keep the None status.
            Data.Original.Status = Input.IsActive ? PacketStatus.None : PacketStatus.Archived;
            Data.Original.Id = id;
            // A null code or description is stored as default.
            Data.Original.ReferenceCode = Input.Code ?? default;
            Data.Original.Description = Input.Description ?? default;
            Data.Source.Content = Serialize(Input);
            yield return Data.Create();
        }
    }

    protected override IAsyncEnumerable<TQuery> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
