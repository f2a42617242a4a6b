/*
 * Maps a record Id and a record type to a document file on disk by searching a folder tree derived
 * from the Id's last digits, returning the first match or a fallback.
 */
using System;
using System.IO;
using System.Linq;
using UniversalMigrator.Extract.LawCloud;
using UniversalSDK;

namespace UniversalMigrator.Extract.LawCloud.Legacy;

internal class LegacyDatabase
{
    public static string ContactDocuments1(string DocumentsDirectory, long ContactId)
    {
        return Document(DocumentsDirectory, ContactId, UniStrings.CTPrimaryDocument);
    }

    public static string ContactDocuments2(string DocumentsDirectory, long ContactId)
    {
        return Document(DocumentsDirectory, ContactId, UniStrings.CTAdditionalDocument);
    }

    public static string ActivityDocuments(string DocumentsDirectory, long ActivityId)
    {
        return Document(DocumentsDirectory, ActivityId, UniStrings.CTActivityDocument);
    }

    public static string Document(string DocumentsDirectory, long RecordId, string RecordType)
    {
        var Document = UniStrings.File;
        var _00 = (RecordId % 1000).ToString(UniStrings.N0);
        // The remainder of the Id modulo 1000 is formatted and its characters are taken third,
        // second, then first as nested folder names; if the text is "345", the folder is
        // root/5/4/3.
        var DocumentsSubdirectory = Path.Combine(DocumentsDirectory, _00.Substring(2, 1), _00.Substring(1, 1), _00.Substring(0, 1));
        try
        {
            // Matches files named with the record type, an underscore, the Id, an underscore and
            // any suffix, taking the first one listed.
            Document = Directory.GetFiles(DocumentsSubdirectory, $"{RecordType}_{RecordId}_*").FirstOrDefault() ?? UniStrings.File;
        }
        catch (Exception Exception)
        {
            // Any failure of the search, such as a missing folder, leaves the UniStrings.File
            // fallback as the result.
            Exception.Ignore();
        }
        return Document;
    }
}
