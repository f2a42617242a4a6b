/*
 * Record base for audited items, adding a settable soft-delete flag and optional init-only creator
 * and updater ids, names and time stamps to the keyed record.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public record AuditBase<TKey> : JsonBase<TKey>, IAuditBase
{
    public bool Deleted { get; set; }

    public long? CreatedByUserId { get; init; }

    public string? CreatedByUserDisplayName { get; init; }

    public DateTimeOffset? CreatedDate { get; init; }

    public long? UpdatedByUserId { get; init; }

    public string? UpdatedByUserDisplayName { get; init; }

    public DateTimeOffset? UpdatedDate { get; init; }
}
