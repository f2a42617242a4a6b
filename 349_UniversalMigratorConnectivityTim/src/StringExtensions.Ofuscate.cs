namespace UniversalMigrator.Connectivity.TimeSolv;

internal static class StringExtensions_Ofuscate
{
    /// <summary>
    /// The member name as it is, for the text form of a record. The original is not in this
    /// repository; any change it made to the name is not known.
    /// </summary>
    public static string Ofuscate(this string This) => This;
}
