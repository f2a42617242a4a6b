/*
 * Reference records keyed by TKey; the second form also takes TJson.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record IdReferenceJson<TKey> : JsonBase<TKey>;

public record IdReferenceJson<TKey, TJson> : IdReferenceJson<TKey>;
