/*
 * Holds the code exposed through ItemDeletedResult.DefaultCode for a deleted item.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ItemDeleted_Code => @"RuengnikKhakErsangrapbanfienRachay";
}
