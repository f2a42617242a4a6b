/*
 * Builds multi-line error reports for document versions whose content was not imported, because it
 * was empty, too large or missing from disk. Each report is available as a string or as UTF-8
 * bytes.
 */
namespace UniversalMigrator.Inject.NetDocuments.Agents;

using System.Text;
using UniversalMigrator.Connectivity.NetDocuments;

internal static class DocumentFileAgentHelpers
{
    private static string ContentNotImported(string DocumentId, string VersionId, string VersionPath, string Reason)
    {
        return ErrorString(DocumentId, VersionId, VersionPath, Strings.ContentNotImported, Reason);
    }

    private static string ErrorString(string DocumentId, string VersionId, string VersionPath, string Error, string Reason)
    {
        // When the caller gives no notes, this fixed message fills the notes line.
        string Notes = Strings.NoAdditionalInformation;
        return ErrorString(DocumentId, VersionId, VersionPath, Error, Reason, Notes);
    }

    private static string ErrorString(string DocumentId, string VersionId, string VersionPath, string Error, string Reason, string Notes)
    {
        // The report has a fixed layout: the error, reason and notes lines, then a break marker,
        // then the document id, version id and version path lines.
        return new string[]
        {
            Strings.Error_0 + Error
            , Strings.Reason + ": " + Reason
            , Strings.Notes_0 + Notes
            , Strings.BreakMarker
            , Strings.DocumentId_0 + DocumentId
            , Strings.VersionId + ": " + VersionId
            , Strings.VersionPath + ": " + VersionPath
        }.JoinLine();
    }

    public static string EmptyFileString(string DocumentId, string VersionId, string VersionPath)
    {
        return ContentNotImported(DocumentId, VersionId, VersionPath, Strings.FileIsEmpty);
    }

    public static string GiantFileString(string DocumentId, string VersionId, string VersionPath, long Limit)
    {
        // The N0 format adds group separators and no decimals for the current culture, so a limit
        // of 1048576 appears as "1,048,576" in an en-US culture.
        return ContentNotImported(DocumentId, VersionId, VersionPath, $"{Strings.FileIsLargerThan}: {Limit:N0}{Strings.Bytes}");
    }

    public static string MissingFileString(string DocumentId, string VersionId, string VersionPath)
    {
        return ContentNotImported(DocumentId, VersionId, VersionPath, Strings.FileNotFoundOnDisk);
    }

    private static byte[] ToBytes(string Input)
    {
        // Encoding.UTF8.GetBytes writes no byte order mark, so the bytes hold only the encoded
        // text.
        return Encoding.UTF8.GetBytes(Input);
    }

    public static byte[] EmptyFileBytes(string DocumentId, string VersionId, string VersionPath)
    {
        return ToBytes(EmptyFileString(DocumentId, VersionId, VersionPath));
    }

    public static byte[] GiantFileBytes(string DocumentId, string VersionId, string VersionPath, long Limit)
    {
        return ToBytes(GiantFileString(DocumentId, VersionId, VersionPath, Limit));
    }

    public static byte[] MissingFileBytes(string DocumentId, string VersionId, string VersionPath)
    {
        return ToBytes(MissingFileString(DocumentId, VersionId, VersionPath));
    }
}
