/*
 * Response whose Data holds a single TJson item.
 */
using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public record PageItemResponseJson<TJson> : PageResponseJson<TJson>;
