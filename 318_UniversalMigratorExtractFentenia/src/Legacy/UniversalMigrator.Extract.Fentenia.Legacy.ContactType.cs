/*
 * Maps a stored numeric contact code onto ContactType: codes 1 to 4 give named kinds, and any
 * other value, such as 0, gives Unknown instead of throwing.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal static class ContactTypes {
    public static ContactType Parse(long Input) {
        return Input switch {
            1 => ContactType.Person,
            2 => ContactType.Company,
            3 => ContactType.Group,
            4 => ContactType.Resource,
            _ => ContactType.Unknown
        };
    }
}
