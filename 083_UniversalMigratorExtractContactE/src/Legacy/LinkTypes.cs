/*
 * Maps a numeric link code to a LinkType. Only 3201, 3205 and 3207 are recognised, and any other
 * code, such as 3202, yields Unknown.
 */
using UniversalMigrator.Data;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal static class LinkTypes
{
    public static LinkType Parse(long Id)
        => Id switch
        {
            3201 => LinkType.ContactContactLink,

            3205 => LinkType.Unknown_3205,
            3207 => LinkType.Unknown_3207,
            _ => LinkType.Unknown,
        };
}
