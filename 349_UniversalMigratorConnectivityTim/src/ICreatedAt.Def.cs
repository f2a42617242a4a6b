/*
 * Contract for records that expose a creator id and creation time, both settable only at
 * initialization.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public interface ICreatedAt
{
    long CreatedBy { get; init; }

    DateTime CreatedDate { get; init; }
}
