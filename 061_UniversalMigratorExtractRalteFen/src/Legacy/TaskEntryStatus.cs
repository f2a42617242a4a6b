/*
 * Task entry status values; Unknown, with value zero, is the default.
 */
namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal enum TaskEntryStatus
{
    Unknown,
    Completed,
    Active,
}
