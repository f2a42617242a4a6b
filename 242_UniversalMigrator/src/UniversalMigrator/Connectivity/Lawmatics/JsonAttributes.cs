/*
 * Base attribute record carrying creation and last-update timestamps with their offsets.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
	public record JsonAttributes : JsonRecord
	{
		public DateTimeOffset Created_At { get; init; }
		
		public DateTimeOffset Updated_At { get; init; }
    }
}
