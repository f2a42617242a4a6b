/*
 * Maps legacy contact gender codes 1 to 4 to ContactGender; null or any other value yields
 * Unknown.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal static class ContactGenders
{
    public static ContactGender Parse(long? Input) => Input switch
    {
        1 => ContactGender.Male,
        2 => ContactGender.Female,
        3 => ContactGender.MP,
        4 => ContactGender.FP,
        _ => ContactGender.Unknown,
    };
}
