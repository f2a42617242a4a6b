/*
 * Holds the message MissingApiClientException uses for a missing client username.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingApiClient_Log => @"Missing specific client username.";
}
