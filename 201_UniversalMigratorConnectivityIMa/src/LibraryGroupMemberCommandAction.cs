/*
 * Member command actions, add or delete; Unknown is the zero default.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public enum LibraryGroupMemberCommandAction
{

    Unknown,

    [PropertyName("add")]
    Add,

    [PropertyName("delete")]
    Delete

}
