namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Wire values are lower case, user and group.
/// </summary>
public enum UserOrGroup
{

    Unknown,

    [PropertyName("user")]
    User,

    [PropertyName("group")]
    Group,

    // The name that callers at another version use for a group.
    UserGroup = Group,

    // The participant kind that the security agents start from before a user or group is found.
    None,
    Selection_required,

}
