/*
 * Converts every cached legacy time activity template into a template packet that carries its
 * reference code and description.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using LegacyData = UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class TimeActivityTemplateAgent : Agent<LegacyData.TimeActivityTemplate, Include_TimeActivityTemplate>
{
    public required TimeActivityTemplateCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LegacyData.TimeActivityTemplate Input, QueryExtractorInputContext InputContext)
    {
        // A template with no legacy Id gets a newly generated one from Frame.NewId, so its packet
        // is still emitted.
        yield return new Frame<TimeActivityTemplatePacket>
            {
                Original =
                    {
                        Id = Input.Id ??
                             Frame.NewId(),
                        ReferenceCode = Input.ReferenceCode,
                        Description = Input.Description
                    }
            }.Create();
    }

    /// <summary>
    /// The cache itself is the source, so no filtering happens at this point.
    /// </summary>
    protected override IAsyncEnumerable<LegacyData.TimeActivityTemplate> GetItemsAsync(CancellationToken Token) => Cache;
}
