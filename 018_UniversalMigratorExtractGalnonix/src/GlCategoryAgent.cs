/*
 * Converts each posting reference record from the cached query into one general ledger category
 * packet while that include option is enabled. GetItemsAsync returns the cached query as the
 * record source. ConvertItemAsync fills the packet, links it to its parent and stores the
 * serialized record as source content.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class GlCategoryAgent : Agent<PostingReferenceJson, Include_Any>
{
    public required Include_GlCategory Include_GlCategory { protected get; init; }
    public required PostingReferenceApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
        PostingReferenceJson Input,
        QueryExtractorInputContext InputContext
        )
    {
        string SourceId = GetPostingReferenceId(Input.Id);
        if (Include_GlCategory.IsEnabled())
        {
            Frame<GlCategoryPacket> Master = new();
            Master.Original.Status = GetPacketStatus(Input.Status);
            Master.Original.Id = SourceId;
            Master.Original.Kind = Input.AccountType ?? "";
            // Unlike the other agents, this one puts the record's Name into ReferenceCode and its
            // Description into Subject.
            Master.Original.ReferenceCode = Input.Name ?? "";
            Master.Original.Subject = Input.Description ?? "";
            // The parent id goes through the same GetPostingReferenceId as the packet's own id, so
            // it can match another category packet's Id.
            Master.Original.ParentGlCategory.Id = GetPostingReferenceId(Input.ParentGLAccountId);
            Master.Source.Content = Serialize(Input);
            yield return Master.Create();
        }
    }
    protected override IAsyncEnumerable<PostingReferenceJson> GetItemsAsync
        (
        CancellationToken Token
        )
        =>
        Cache;
}
