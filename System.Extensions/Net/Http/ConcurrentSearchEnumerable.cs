namespace System.Net.Http;

/// <summary>
/// One prefix of a search: the terms searched so far (<see cref="Path"/>) and the terms that may
/// follow them; <see cref="Expand"/> gives the prefixes one term longer, e.g. "a" gives "aa", "ab", ….
/// </summary>
public record ConcurrentSearchEnumerable<TTerm>
{
	public ImmutableArray<TTerm> Path { get; init; } = [];

	public required ImmutableArray<TTerm> Terms { get; init; }

	public IEnumerable<ConcurrentSearchEnumerable<TTerm>> Expand() => Terms.Select(x => this with { Path = Path.Add(x) });
}
