namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// File formats a signed document can be downloaded in; Zip bundles multiple files, Pdf gives one.
/// </summary>
public enum DownloadFormat
{
    Zip,
    Pdf,
}
