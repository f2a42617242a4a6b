/*
 * Maps a numeric value to ListJsonType: 1 becomes DocumentLibrary, and any other value, including
 * zero or negatives, becomes Unknown.
 */
namespace UniversalMigrator.Connectivity.Sharepoint
{
    public static class ListJsonTypes
    {
        public static ListJsonType Parse(long Value)
        {
            return Value switch
            {
                1 => ListJsonType.DocumentLibrary,
                _ => ListJsonType.Unknown
            };
        }
    }
}
