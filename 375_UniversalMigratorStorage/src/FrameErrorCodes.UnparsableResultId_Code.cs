/*
 * Holds the error code string for a result id that cannot be parsed.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string UnparsableResultId_Code => @"P';V()TatPhenMeiqChaingProngangDeingId";
}
