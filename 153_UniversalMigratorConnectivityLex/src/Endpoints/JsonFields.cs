namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Fixed values of the folder requests.
/// </summary>
public static class JsonFields
{
    public static class Documents
    {
        /// <summary>
        /// The root of a matter's (or, with matter id 0, the firm's) document tree: "/", sent as an
        /// empty folder path (see <see cref="BaseFolderEndpoint{TData}.ListAsync(long, string, CancellationToken)"/>).
        /// </summary>
        public const string MatterRootFolderName = "/";

        /// <inheritdoc cref="MatterRootFolderName"/>
        public const string FirmRootFolderName = "/";
    }
}
