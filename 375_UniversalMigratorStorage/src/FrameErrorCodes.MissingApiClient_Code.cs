/*
 * Holds the default code that MissingApiClientException passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingApiClient_Code => @"Pvticonthaudswnin<KesKhokGipkluemsuxsarChosttSan";
}
