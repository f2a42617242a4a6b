/*
 * Names, finds and deletes the copies of the running executable that the deploy step moves aside.
 * A moved copy is named original path + separator + tag + separator + process ID. Listing matches
 * original path + separator + tag + a pattern suffix inside the original's directory, so it finds
 * copies left by any process.
 */
using System.Runtime.CompilerServices;
using Strings;

namespace UniversalMigrator.Updates;

internal static class SelfReplacement
{
    public static void DeleteTempUpdateFiles()
    {
        DeleteTempUpdateFiles(Entry.Process.FullPath);
    }

    public static void DeleteTempUpdateFiles(string OriginalFileName)
    {
        foreach (var Item in ListTempUpdateFiles(OriginalFileName))
        {
            try
            {
                File.Delete(Item);
            }
            catch (Exception Exception)
            {
                Exception.Ignore();
            }
        }
    }

    /// <summary>
    /// Returns an empty array when the directory part is blank or when anything throws, so callers
    /// never receive null.
    /// </summary>
    public static string[] ListTempUpdateFiles(string OriginalFileName)
    {
        var ret = Array.Empty<string>();

        try
        {
            // The suffix takes the place of the second separator and the process ID, and the whole
            // file-name part is passed to Directory.GetFiles as a search pattern.
            var FileName = OriginalFileName + StringTable.GetSeparator() + TempTag + StringTable.GetFilePatternSuffix();
            var DirectorName = Path.GetDirectoryName(FileName);
            var FileNameOnly = Path.GetFileName(FileName);

            if (DirectorName.IsNotBlank())
                ret = Directory.GetFiles(DirectorName, FileNameOnly);
        }
        catch (Exception Exception)
        {
            Exception.Ignore();
        }
        return ret;
    }

    private static string TempTag { get; } = StringTable.GetTempTag();

    public static string GetTempUpdateFileName(string OriginalFileName, long ProcessId)
    {
        return $"{OriginalFileName}{StringTable.GetSeparator()}{TempTag}{StringTable.GetSeparator()}{ProcessId}";
    }
}
