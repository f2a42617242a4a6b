/*
 * One bulk result: a numeric status, an optional error and an optional TJson payload.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record BulkResponseItemJson<TJson>
{
		public long Status { get; init; }
		public ErrorJson? Error { get; init; }
		public TJson? Data { get; init; }
}
