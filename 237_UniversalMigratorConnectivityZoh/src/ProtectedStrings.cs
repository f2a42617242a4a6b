namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Labels of the debugger displays: the names of the members they show.
/// </summary>
internal static class ProtectedStrings
{
    internal static class Values
    {
        public static string VersionNumberExpression() => "Version_Number";

        public static string FileSizeExpression() => "File_Size";

        public static string SizeInBytesExpression() => "Size_In_Bytes";
    }
}
