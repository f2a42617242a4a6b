/*
 * Bulk reply whose data lists items, each holding a list of TJson.
 */
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json;

public record BulkListResponseJson<TJson> : BulkResponseJson<ImmutableList<BulkResponseItemJson<ImmutableList<TJson>>>> { }
