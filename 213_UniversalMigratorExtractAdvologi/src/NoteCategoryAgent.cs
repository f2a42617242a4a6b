/*
 * Emits one note-category packet for each entry in the note-type picklist cache, but only while
 * the note-category include flag is on. The picklist value becomes the packet id and the label its
 * subject, and the raw entry is serialized as source content.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class NoteCategoryAgent : Agent<PicklistItemJson, Include_Any>
{
    public required Include_NoteCategory Include_NoteCategory { protected get; init; }

    public required NoteTypePicklistCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItemJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // String interpolation turns a null Value into an empty string, so the id is never null.
        var Id = $"{Input.Value}";

        if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_NoteCategory))
        {
            var Status = GetPacketStatus(Input);
            Frame<NoteCategoryPacket> Frame = new()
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
            yield return Frame.Create();
        }
    }

    /// <summary>
    /// The cache's Values are wrapped as an async sequence to fit the agent's item contract.
    /// </summary>
    protected override IAsyncEnumerable<PicklistItemJson> GetItemsAsync(CancellationToken Token)
        => Cache.Values.ToAsyncEnumerable();
}
