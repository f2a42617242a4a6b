/*
 * Turns a legacy contact type string into ContactType by upper-casing it with the invariant
 * culture and comparing it against a fixed set of values; null input or no match yields Unknown.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal enum ContactType
{
    Admin,
    Attorney,
    Contact,
    CorpUser,
    Employer,
    FormsAccess,
    Paralegal,
    SuperUser,
    Unknown,
}

internal static class ContactTypes
{
    /// <summary>
    /// Because the input is upper-cased first, its case never changes the result; arms are tried in
    /// order and the first match wins.
    /// </summary>
    public static ContactType Parse(string Input)
        => Input?.ToUpperInvariant() switch
        {
            string value when value == a.ay.afe() => ContactType.Admin,
            string value when value == a.ay.aff() => ContactType.Attorney,
            string value when value == a.ay.afg() => ContactType.CorpUser,
            string value when value == a.ay.afh() => ContactType.Employer,
            string value when value == a.ay.afi() => ContactType.Contact,
            string value when value == a.ay.afj() => ContactType.FormsAccess,
            string value when value == a.ay.afk() => ContactType.Paralegal,
            string value when value == a.ay.afl() => ContactType.SuperUser,
            _ => ContactType.Unknown,
        };
}
