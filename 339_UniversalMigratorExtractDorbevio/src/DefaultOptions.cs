/*
 * Supplies the default root folder for extracted document content, placed under
 * ApplicationIO.Documents.
 */
namespace UniversalMigrator.Extract.Dorbevio;

    public static class DefaultOptions
    {
        public static class Include_DocumentContent_InFolder_WithPath_Value
        {
            public static string RootFolder { get; } = ApplicationIO.Documents + "\\" + "Intel Document Content";
        }
    }
