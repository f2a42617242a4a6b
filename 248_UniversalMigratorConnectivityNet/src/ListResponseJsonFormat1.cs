/*
 * Represents one page of a list response: items in Results, the overall hit count and a skip
 * token. Explicit interface members map IListResponseJson's Data, Total and PageToken onto these,
 * so paging code can read this format generically.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

[DebuggerDisplay(DebuggerDisplayString)]
public record ListResponseJsonFormat1<T> : JsonBase, IListResponseJson<T, string>
{
    public ImmutableArray<T> Results { get; init; } = [];
    public long TotalFound { get; init; } = 0;
    public string SkipToken { get; init; } = "";

    ImmutableArray<T> IListResponseJson<T, string>.Data
    {
        get => Results;
        init => Results = value;
    }

    long IListResponseJson<T, string>.Total
    {
        get => TotalFound;
        init => TotalFound = value;
    }

    string IListResponseJson<T, string>.PageToken
    {
        get => SkipToken;
        init => SkipToken = value;
    }

    /// <summary>
    /// Count is this page's length and Total the overall hits, e.g. Count = 25, Total = 300.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base
           .GetDebuggerDisplayBuilder(Builder)
           .Data.Add([
                $"Count = {Results.Length}",
                $"Total = {TotalFound}"
            ]);
}
