/*
 * Carries one practice area read from JSON, with its id and name.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record PracticeAreaJson( ) : JsonRecord, IHasId<long>
{
    public long PracticeAreaId { get; init; }
    public string PracticeAreaName { get; init; }

    /// <summary>
    /// Explicit, so Id shows only through the interface.
    /// </summary>
    long IHasId<long>.Id => PracticeAreaId;

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder ).Id.Add( PracticeAreaId ).Data.Add( PracticeAreaName );
    }
}
