/*
 * Maps legacy file type codes to BlobFileType: codes 4 and 5 both become ByteStream, and null or
 * any other code becomes Unknown.
 */
using System;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal static class BlobFileTypes
    {
        public static BlobFileType Parse(Int64? Input) => Input switch
        {
            1 => BlobFileType.Image,
            2 => BlobFileType.Video,
            3 => BlobFileType.Sound,
            4 => BlobFileType.ByteStream,
            5 => BlobFileType.ByteStream,
            _ => BlobFileType.Unknown,
        };
    }
}
