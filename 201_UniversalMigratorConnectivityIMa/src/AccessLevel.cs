namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// PropertyName gives the wire text where it differs from the member name; underscores stand in for
/// spaces.
/// </summary>
public enum AccessLevel
{
    Unknown,
    [PropertyName("No Access")]
    No_Access,
    Read,
    [PropertyName("Read Write")]
    Read_Write,
    [PropertyName("Full Access")]
    Full_Access,
    [PropertyName("Change Security")]
    Change_Security,
    // The access levels that the security agents of the injector grant.
    Read_Only,
    Modify,
    Create,
    Browse,
    Edit,
    Own,
    Write,
    Full,
    NONE,
}
