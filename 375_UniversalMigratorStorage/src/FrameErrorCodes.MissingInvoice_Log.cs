/*
 * Holds the log text reporting missing required supplier billing.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingInvoice_Log => @"Missing required supplier billing.";
}
