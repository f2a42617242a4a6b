/*
 * Identifies one user attached to a task, by user id alone.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record TaskEntryUserJson( ) : JsonRecord
{
    public long UserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder ).Id.Add( UserId );
    }
}
