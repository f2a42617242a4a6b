/*
 * Adds mime-type checks to DriveEntryJson through an extension block. Each method reads MimeType
 * with ?., so a null entry passes null to the matching DriveEntryJsonMimeTypes check, which
 * decides the answer.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google;

public static class DriveEntryJsonExtensions
{
    extension( DriveEntryJson? This )
    {
        public bool IsShortcut()
        => DriveEntryJsonMimeTypes.IsShortcut( This?.MimeType );

        public bool IsFolder()
        => DriveEntryJsonMimeTypes.IsFolder( This?.MimeType );

        public bool IsFile()
        => DriveEntryJsonMimeTypes.IsFile( This?.MimeType );

        public bool IsBlobFile()
        => DriveEntryJsonMimeTypes.IsBlobFile( This?.MimeType );

        public bool CanHaveVersions()
        => DriveEntryJsonMimeTypes.CanHaveVersions( This?.MimeType );
    }
}
