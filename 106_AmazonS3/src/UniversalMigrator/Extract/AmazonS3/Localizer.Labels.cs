namespace UniversalMigrator.Extract.AmazonS3
{
    /// <summary>
    /// The label texts of the agents that the localizer names.
    /// </summary>
    internal partial class Localizer
    {
        private static string CurrentApiClientAuthentication_LabelText => "API Client Authentication";

        private static string CurrentApiClientInfo_LabelText => "Get API Client Information";
    }
}
