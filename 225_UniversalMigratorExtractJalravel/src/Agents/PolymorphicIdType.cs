/*
 * Names the kinds of record a polymorphic id can point to; zero stands for an unrecognized kind.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal enum PolymorphicIdType
    {
        Unknown             = 0,
        Client              = 1,
        DocumentLibrary     = 2,
        Entity              = 3,
        Matter              = 4,
    }
}
