/*
 * Maps each cached tag into a tag frame that holds its name, timestamps, serialized source and
 * view URL. A frame is emitted only when the tag include flag is on, and a tag gets no parent or
 * creator.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents;

internal class TagAgent : Agent<TagJson, Include_Any>
{
    public required Include_Tag Include_Tag { protected get; init; }

    public required TagApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext InputContext)
    {
        // A null tag id becomes Defaults.String instead of failing.
        string id = Input.Id ?? Defaults.String;

        // When the flag is disabled, nothing is yielded for this tag.
        if (FlagOptions.IsEnabled(Include_Tag))
        {
            // Source keeps the whole serialized input next to the mapped fields.
            Frame<TagPacket> frame = new()
            {
                Original =
                {
                    Id      = id,
                    Subject = Input.Tag_Name ?? Defaults.String,
                    Created =
                    {
                        At = Input.Created_At
                    },
                    Updated =
                    {
                        At = Input.Updated_At
                    },
                },
                Source =
                {
                    Content  = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return frame.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token)
    {
        // The query cache is itself the sequence of tags.
        return Cache;
    }
}
