/*
 * Fetches the sidebar feature tabs for a feature set from the contacts API and streams them one at
 * a time. FeatureEndpoint makes one GET per enumeration and yields each tab from the deserialized
 * FeatureResponseJson, while FeatureJson adds Page and FeatureSet to its debugger display.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;

namespace UniversalMigrator.Connectivity.FirmCentral;
public class FeatureEndpoint : Endpoint
{
    public IAsyncEnumerable<FeatureJson> ListAsync(CancellationToken Token = default) => ListAsync("3.2", Token);
    public async IAsyncEnumerable<FeatureJson> ListAsync(string FeatureSet, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // The whole response is fetched and deserialized before the first item is yielded.
        var Response = await ApiClient.GetJsonFromContactsAsync<FeatureResponseJson>("/api/FeatureApi/GetSidebarFromRole?featureSet=" + FeatureSet, Token).DefaultAwait();

        // A null response is treated the same as a missing Tabs array.
        foreach (var Item in (Response?.Tabs).EmptyIfNull())
        {
            yield return Item;
        }
    }
}

internal record FeatureResponseJson : JsonRecord
{
    public ImmutableArray<FeatureJson>? Tabs { get; init; }
}

public record FeatureJson : JsonRecord
{
    public string? FeatureSet { get; init; }
    public string? IconKey { get; init; }
    public string? NameTranslationKey { get; init; }
    public string? Page { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Page)
            .Postfix.Add(FeatureSet);
}
