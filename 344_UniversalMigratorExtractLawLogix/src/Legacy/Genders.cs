/*
 * Maps legacy gender codes 1 and 2; anything else is Unknown.
 */
namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal static class Genders
{
    public static Gender Parse(long Input) => Input switch
    {
        0x1 => Gender.Male,
        0x2 => Gender.Female,
        _ => Gender.Unknown
    };
}
