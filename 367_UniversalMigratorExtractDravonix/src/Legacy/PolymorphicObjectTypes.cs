/*
 * Maps the stored numeric object kind to PolymorphicObjectType: 0 is Contact, 1 is Matter, any
 * other value Unknown.
 */
namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal static class PolymorphicObjectTypes
{
    public static PolymorphicObjectType Parse(long Input)
    {
        switch (Input)
        {
            case 0: return PolymorphicObjectType.Contact;
            case 1: return PolymorphicObjectType.Matter;
            default: return PolymorphicObjectType.Unknown;
        }
    }
}
