/*
 * Sort direction for contact requests, either ascending or descending.
 */
namespace UniversalMigrator.Connectivity.Cvent;

public enum ContactRequestJsonSort
{
    Ascending,
    Descending
}
