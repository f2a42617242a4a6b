/*
 * Scopes an API client application can hold; Unknown is the zero default.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public enum ApiClientApplicationScope
{

    Unknown,

    [PropertyName("user")]
    User,

    [PropertyName("admin")]
    Admin

}
