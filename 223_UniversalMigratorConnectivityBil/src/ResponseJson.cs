/*
 * Envelope record whose Data property carries the response payload of type TJson.
 */
namespace UniversalMigrator.Connectivity.Bill4Time
{
	public record ResponseJson<TJson>
	{
		public TJson Data { get; init; }
	}
}
