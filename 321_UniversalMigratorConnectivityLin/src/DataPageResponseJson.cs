/*
 * Response page whose payload is a single optional value of any type.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
	public record DataPageResponseJson<TData>
		: PageResponseJson
	{
		public TData? Data { get; init; }
	}
}
