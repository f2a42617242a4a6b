namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// Provides the enumerable and its parser for <see cref="Contact_Category" />.
/// </summary>
internal static class Contact_Categories
{
    /// <summary>
    /// Parses from
    /// axs_Contact_Categories.MLB_Contact_Category_ID.
    /// </summary>
    public static Contact_Category Parse(long? Input) => Input switch
    {
        // 00
        0 => Contact_Category.Category_0,

        // 01
        1 => Contact_Category.Category_1,

        // 02
        2 => Contact_Category.Category_2,

        // 03
        3 => Contact_Category.Category_3,

        // 04
        4 => Contact_Category.Category_4,

        // 05
        5 => Contact_Category.Category_5,

        // 06
        6 => Contact_Category.Category_6,

        // 07
        7 => Contact_Category.Category_7,

        // 08
        8 => Contact_Category.Category_8,

        // 09
        9 => Contact_Category.Category_9,

        // 10
        10 => Contact_Category.Category_10,

        _ => Contact_Category.Unknown
    };
}
