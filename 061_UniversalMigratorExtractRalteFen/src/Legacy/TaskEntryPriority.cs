/*
 * Task entry priority levels; Unknown, with value zero, is the default.
 */
namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal enum TaskEntryPriority
{
    Unknown,
    Low,
    High,
}
