/*
 * Response shapes for list requests: each record derives from ResponseJson and carries one
 * nullable immutable array, so callers must treat a missing list apart from an empty one.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public record ResponseJson : JsonRecord
    {
    }
    public record UserListResponseJson : ResponseJson
    {
        public ImmutableArray<UserJson>? User { get; init; }
    }
    public record DialogListResponseJson : ResponseJson
    {
        public ImmutableArray<DialogSummaryJson>? Dialog { get; init; }
    }
    public record CabinetListResponseJson : ResponseJson
    {
        public ImmutableArray<CabinetSummaryJson>? FileCabinet { get; init; }
    }
    /// <summary>
    /// Generic list form whose entries sit under Item; both user endpoints turn a null Item into an
    /// empty array.
    /// </summary>
    public record ItemListResponseJson<TJson> : ResponseJson
    {
        public ImmutableArray<TJson>? Item { get; init; }
    }
}
