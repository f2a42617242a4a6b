/*
 * Records holding only the inherited key; the two-parameter form adds a TJson type parameter and
 * no members.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public record IdReferenceJson<TKey>
    : JsonBase<TKey>;

public record IdReferenceJson<TKey, TJson>
    : IdReferenceJson<TKey>;
