/*
 * Enum whose first five members are set explicitly to 0 through 4.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum AttributeDefinitionType
    {
        Unknown = 0,
        Text = 1,
        Numeric = 2,
        Date = 3,
        Note = 4,
        /// <summary>
        /// From here on, values count up implicitly: FreeText is 5, and so on up to Picklist at 11.
        /// </summary>
        FreeText,
        Character,
        MemoCharacter,
        String,
        MemoText,
        Number,
        Picklist,
    }
}
