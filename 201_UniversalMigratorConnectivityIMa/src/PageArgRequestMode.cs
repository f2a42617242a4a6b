/*
 * Paging modes; Cursor is zero, so it is the default mode.
 */
namespace UniversalMigrator.Connectivity.IManageWork;
public enum PageArgRequestMode
{
    Cursor,
    Offset
}
