/*
 * Maps the legacy numeric gender code to ContactGender: 1 and 2 map directly, and any other value,
 * such as 0 or 7, becomes Unknown.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal enum ContactGender
{
    Male = 1,
    Female = 2,
    Unknown = 0,
}

internal static class ContactGenders
{
    public static ContactGender Parse(long Input)
        => Input switch
        {
            1 => ContactGender.Male,
            2 => ContactGender.Female,
            _ => ContactGender.Unknown,
        };
}
