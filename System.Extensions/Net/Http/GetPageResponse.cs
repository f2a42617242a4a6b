namespace System.Net.Http;

/// <summary>
/// A page as fetched: null Values (no response) ends the walk; More, when given, tells whether
/// another page follows.
/// </summary>
public record GetPageResponse<T>
{
	public ImmutableArray<T>? Values { get; init; }

	public bool? More { get; init; }

	/// <summary>A page holding Values; null Values (no response) ends the walk.</summary>
	public static GetPageResponse<T> FromValue(ImmutableArray<T>? Values) => new() { Values = Values };
}

/// <summary>
/// A page fetched by cursor, with the cursor of the next page; a blank or missing one ends the walk.
/// </summary>
public record GetCursorResponse<TCursor, T> : GetPageResponse<T>
{
	public TCursor? Next { get; init; }
}
