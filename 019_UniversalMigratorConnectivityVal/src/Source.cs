/*
 * Title reference record that adds a required, untyped Info value.
 */
namespace UniversalMigrator.Connectivity.Valravik;  

public record Source : TitleReferenceJson
{
	public required object Info { get; init; }
}
