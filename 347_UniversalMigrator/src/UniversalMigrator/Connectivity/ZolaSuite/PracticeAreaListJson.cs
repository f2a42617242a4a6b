/*
 * Holds two optional lists of practice areas, the firm defaults and the others, as one JSON
 * payload.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record PracticeAreaListJson( ) : JsonRecord
{
    public ImmutableArray<PracticeAreaJson>? DefaultFirmPracticeAreas { get; init; }
    public ImmutableArray<PracticeAreaJson>? PracticeAreas { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        // The PracticeAreas count is labelled "Count", not by its property name.
        return base.GetDebuggerDisplayBuilder( Builder ).Data.AddCount( PracticeAreas, "Count" ).Data.AddCount( DefaultFirmPracticeAreas, nameof( DefaultFirmPracticeAreas ) );
    }
}
