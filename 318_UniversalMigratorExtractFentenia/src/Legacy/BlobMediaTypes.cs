/*
 * Maps legacy media type codes 1 to 5 to BlobMediaType values; a null input or any other code,
 * such as 0 or 6, yields Unknown.
 */
using System;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal static class BlobMediaTypes
    {
        public static BlobMediaType Parse(Int64? Input) => Input switch
        {
            1 => BlobMediaType.PeopleImage,
            2 => BlobMediaType.CustomFieldGraphic,
            3 => BlobMediaType.OfficeImage,
            4 => BlobMediaType.Report,
            5 => BlobMediaType.DocumentHistory,
            _ => BlobMediaType.Unknown,
        };
    }
}
