/*
 * Member command data types: besides the zero-value Unknown, only User.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public enum LibraryGroupMemberCommandDataType
{

    Unknown,

    [PropertyName("user")]
    User

}
