/*
 * Record with no members of its own, inheriting everything from DisplayRecord.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record SearchSortJson : DisplayRecord;
