using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// Converts ZalroRio MatterBillingRates records.
/// </summary>
/// <remarks>
/// Maps to RateClassPacket. Transforms the matter billing rate
/// value into a RateClassPacket.
/// </remarks>
internal class MatterBillingRatesAgent : Agent<MatterBillingRates, Include_Any>
{
    /// <summary>
    /// Gets the rate class include option.
    /// </summary>
    public required Include_RateClass Include_RateClass { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterBillingRates Input, QueryExtractorInputContext InputContext)
    {
        // The raw record id is used unprefixed, so rate class ids from this agent must not collide
        // with other rate class sources.
        var Id = $"{Input.Id}";

        // When rate classes are excluded, this record produces no output.
        if (Include_RateClass.IsEnabled())
        {
            var Subject = GetLanguageValue(Input.Subjects);

            var Frame = new Frame<RateClassPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Subject
                }
            };

            // Only a packet passing validation is emitted.
            yield return Frame.CreateIfValid();
        }
    }
}
