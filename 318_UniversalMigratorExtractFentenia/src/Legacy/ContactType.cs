/*
 * Names contact kinds; Unknown is 0, so it is the default.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

enum ContactType
{
    Unknown,
    Person,
    Company,
    Group,
    Resource
}
