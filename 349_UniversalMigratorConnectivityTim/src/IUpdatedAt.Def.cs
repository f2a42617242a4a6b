/*
 * Contract for records that expose the last updater's id and update time, both init-only.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public interface IUpdatedAt
{
    long LastUpdatedBy { get; init; }

    DateTime LastUpdatedDate { get; init; }
}
