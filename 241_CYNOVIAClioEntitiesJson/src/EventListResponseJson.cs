/*
 * Paged list reply where each entry is a record with its events.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record EventListResponseJson<TJson> : PageListResponseJson<EventJson<TJson>> { }
