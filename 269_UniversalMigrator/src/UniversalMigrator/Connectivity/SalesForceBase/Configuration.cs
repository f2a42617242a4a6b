namespace UniversalMigrator.Connectivity.SalesForceBase
{
    /// <summary>
    /// The configuration definitions.
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Gets the current version of the API
        /// </summary>
        public static string ApiVersion { get; } = "v60.0";
    }
}
