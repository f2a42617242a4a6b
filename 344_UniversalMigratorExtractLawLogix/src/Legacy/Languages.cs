/*
 * Maps legacy numeric language codes 1 through 12 to Language values; zero, negative or larger
 * codes all yield Language.Unknown.
 */
namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal static class Languages
{
    public static Language Parse(long Input) => Input switch
    {
        0x1 => Language.English,
        0x2 => Language.Spanish,
        0x3 => Language.German,
        0x4 => Language.French,
        0x5 => Language.Japanese,
        0x6 => Language.Chinese,
        0x7 => Language.Russian,
        0x8 => Language.Italian,
        0x9 => Language.Portuguese,
        0xA => Language.Korean,
        0xB => Language.Ukranian,
        0xC => Language.Polish,
        _ => Language.Unknown
    };
}
