/*
 * Optional count and start position of a paged result.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
	public record PagingJson
		: DisplayRecord
	{
		public long? Count { get; init; }

		public long? Start { get; init; }
	}
}
