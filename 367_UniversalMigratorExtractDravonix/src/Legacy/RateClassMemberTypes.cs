/*
 * Maps the stored rate class member kind to RateClassMemberType: 0 is User, 1 is Level, anything
 * else Unknown.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal static class RateClassMemberTypes
{
    public static RateClassMemberType Parse(long Input)
    {
        switch (Input)
        {
            case 0: return RateClassMemberType.User;
            case 1: return RateClassMemberType.Level;
            default: return RateClassMemberType.Unknown;
        }
    }
}
