/*
 * Emits one practice-area packet for each item of the matter-type picklist cache, but only while
 * the practice-area include flag is on. The picklist value becomes the id and the label the
 * subject, and the raw entry is serialized as source content and passed through WithMeta before
 * the packet is created.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class PracticeAreaAgent : Agent<PicklistItemJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    public required MatterTypePicklistCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItemJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A missing Value becomes an empty id rather than null.
        var Id = Input.Value ?? string.Empty;

        if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_PracticeArea))
        {
            var Status = GetPacketStatus(Input);

            Frame<PracticeAreaPacket> Frame = new()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Subject = Input.Label ?? string.Empty,
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            };
            yield return Frame.WithMeta(Input).Create();
        }
    }

    /// <summary>
    /// Unlike the note-category cache, this cache is itself an async sequence and is returned
    /// directly.
    /// </summary>
    protected override IAsyncEnumerable<PicklistItemJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
