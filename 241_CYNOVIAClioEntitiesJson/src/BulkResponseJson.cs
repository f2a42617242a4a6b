/*
 * Base bulk reply with status and requested/performed counts, which stay settable while Data is
 * init-only.
 */
namespace CYNOVIA.Clio.Entities.Json;

public abstract record BulkResponseJson<TJson>
{
		public BulkActionStatus Status { get; set; }
		public long Requested { get; set; }
		public long Performed { get; set; }
		public TJson? Data { get; init; }
}
