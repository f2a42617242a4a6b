/*
 * Carries the fields sent to create a user: name, email, account type and permission level.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record UserCreateRequestJson( ) : JsonRecord
{
    public string FirstName { get; init; } = string.Empty;
    public string LastName { get; init; } = string.Empty;
    public string Email { get; init; } = string.Empty;
    public UserAccountType AccountType { get; init; }
    public UserPermissionLevelType UserPermissionLevel { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        // First and last names go in together as one collection, with the email added after them.
        return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( [ FirstName, LastName ] ).Postfix.Add( Email );
    }
}
