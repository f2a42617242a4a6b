/*
 * Maps numeric setting type codes from the legacy data onto SettingType values.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal static class SettingTypes
{
    public static SettingType Parse(long Input)
    {
        // Only 1 and 46 map to named kinds, and the other listed codes map to their own Unknown_
        // members. Any code not listed, such as 3, gives SettingType.Unknown.
        return Input switch
        {
            1 => SettingType.Layout,
            2 => SettingType.Unknown_2,
            7 => SettingType.Unknown_7,
            11 => SettingType.Unknown_11,
            22 => SettingType.Unknown_22,
            28 => SettingType.Unknown_28,
            31 => SettingType.Unknown_31,
            32 => SettingType.Unknown_32,
            37 => SettingType.Unknown_37,
            39 => SettingType.Unknown_39,
            41 => SettingType.Unknown_41,
            42 => SettingType.Unknown_42,
            45 => SettingType.Unknown_45,
            47 => SettingType.Unknown_47,
            46 => SettingType.PicklistOptions,
            _ => SettingType.Unknown,
        };
    }
}
