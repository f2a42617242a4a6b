/*
 * Turns each document category record into one DocumentCategoryPacket frame, but only while the
 * category include is enabled; otherwise it yields nothing for that record. The frame keeps the
 * category id and name, a serialized copy of the input and its view URL. Records come from the
 * category synchronizer's API client cache when one is present, otherwise from the base agent's
 * enumeration.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class DocumentCategoryAgent : Agent<DocumentCategoryJson, Include_Any>
{
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

    public required DocumentCategorySynchronizer DocumentCategories { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(DocumentCategoryJson Input, QueryExtractorInputContext InputContext, CachedApiClient? ApiClient)
    {
        string? ItemId = $"{Input.Id}";

        if (Include_DocumentCategory.IsEnabled(false))
        {
            Frame<DocumentCategoryPacket> Output = new();

            Output.Original.Id = ItemId;
            // A null Name throws, so a category without a name fails conversion instead of
            // producing a packet with no subject.
            Output.Original.Subject = Input.Name ?? throw new EmptyArgumentException();
            Output.Source.Content = Serialize(Input);
            Output.Source.View_Url = GetViewUrl(Input);

            yield return AgentHelpers.WithMeta(Output, Input).Create();
        }
    }

    /// <summary>
    /// If ApiClient is null, the null-conditional chain evaluates to null and the base enumeration
    /// is used instead.
    /// </summary>
    protected override IAsyncEnumerable<DocumentCategoryJson>
        GetItemsAsync(CancellationToken Token) =>
        DocumentCategories.ApiClient?.DocumentCategories.Cache.WhereEnumerableAsync()
        ?? base.GetItemsAsync(Token);
}
