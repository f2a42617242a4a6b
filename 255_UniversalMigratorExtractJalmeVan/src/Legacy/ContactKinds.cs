/*
 * Maps a contact kind code to ContactKind, ignoring case; null or any other code gives Unknown.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

using global::System;

internal static class ContactKinds
{
    public static ContactKind Parse(String Id) => Id?.ToUpperInvariant() switch
    {
        "C" => ContactKind.Company,
        "I" => ContactKind.Person,
        _ => ContactKind.Unknown
    };
}
