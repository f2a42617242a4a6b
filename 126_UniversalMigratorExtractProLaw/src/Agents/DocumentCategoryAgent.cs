/*
 * Builds document category packets from the event classes found in cached docket entries. Each
 * distinct event class becomes one packet whose id and subject are the class text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class DocumentCategoryAgent : Agent<string, Include_DocumentCategory>
{
    public required DocketCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        yield return new Frame<DocumentCategoryPacket>().With(Frame =>
        {
            // A null input falls back to the text "Unknown" for both id and subject.
            Frame.Original.Id = Input ?? nameof(Unknown);
            Frame.Original.Subject = Input ?? nameof(Unknown);
        }).Create();
    }

    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // Distinct ignores case, so "Motion" and "MOTION" yield one category under the first
        // casing seen; blank classes are then removed by WhereIsNotBlank.
        return Cache.SafeValues
           .Select(x => x.EventClass)
           .Distinct(StringComparer.InvariantCultureIgnoreCase)
           .WhereIsNotBlank()
           .ToAsyncEnumerable();
    }
}
