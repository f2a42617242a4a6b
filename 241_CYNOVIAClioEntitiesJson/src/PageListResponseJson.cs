/*
 * Response whose Data is a nullable immutable array of items.
 */
using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public record PageListResponseJson<TJson> : PageResponseJson<ImmutableArray<TJson>?>;
