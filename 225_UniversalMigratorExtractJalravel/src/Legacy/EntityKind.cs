/*
 * Classifies an entity; Unknown is zero, and Company through Other take the values 1 to 4
 * implicitly.
 */
namespace UniversalMigrator.Extract.Jalravel.Legacy
{
    enum EntityKind
    {
        Unknown = 0,
        Company,
        Person,
        Group,
        Other,
    }
}
