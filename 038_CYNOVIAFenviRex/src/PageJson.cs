namespace CYNOVIA.FenviRex;

/// <summary>
/// One page of records of one type, with the paging details, debug data and errors of the reply
/// it came from.
/// </summary>
public record PageJson<TJson> : JsonRecord
{
	public PagingItemJson? Paging { get; init; }

	public ImmutableArray<TJson> Data { get; init; } = [];

	public DebugJson? Debug { get; init; }

	public ImmutableArray<ErrorJson>? Errors { get; init; }
}
