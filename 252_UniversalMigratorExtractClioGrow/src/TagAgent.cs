/*
 * Turns each tag record read from the ClioGrow tag query into at most one tag packet frame.
 * GetItemsAsync hands back the injected query itself as the item stream, and ConvertItemAsync
 * builds a frame for each item, carrying its id, name and serialized source, only when tag
 * inclusion is enabled.
 */
using System.Collections.Generic;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Attributes;
using UniversalMigrator.Common.ClioGrow.Caching;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

internal class TagAgent : Agent<TagJson, Include_Any>
{
    public required Include_Tag Include_Tag { protected get; init;}

    public required TagApiQuery Cache { protected get; init;}

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext InputContext)
    {
        string id = $"{Input.Id}";

        // When this setting is off, the iterator ends without yielding, so the item produces no
        // output at all.
        if (Include_Tag.IsEnabled())
        {
            yield return new Frame<TagPacket>
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Name.Coalesce()
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token) => Cache;

}
