namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// File formats a signed document can be downloaded in; Zip bundles multiple files, Pdf gives one.
/// </summary>
public enum DownloadFormat
{
    /// <summary>Gets the <c>PDF</c> name value.</summary>
    // ReSharper disable once InconsistentNaming
    Pdf = 1,

    /// <summary>Gets the <c>Zip</c> name value.</summary>
    Zip
}

/// <summary>
/// Maps a download format to the file extension to append.
/// </summary>
public static class DownloadFormatExtensions
{
    /// <summary>
    /// Only Pdf gives ".pdf"; Zip and any undefined value give ".zip".
    /// </summary>
    public static string ToFileType(this DownloadFormat This)
        => This == DownloadFormat.Pdf ? ".pdf" : ".zip";
}
