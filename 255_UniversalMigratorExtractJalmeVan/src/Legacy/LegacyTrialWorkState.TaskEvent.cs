/*
 * Task priority levels; an unset value defaults to zero, Unknown.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal enum TaskPriority
{
    Unknown = 0,
    Normal = 1,
    High = 2
}
