using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// One path of the service, read with the client's session.
/// </summary>
public abstract class Endpoint : DisplayClass
{
	public required ApiClient ApiClient { get; init; }

	/// <summary>
	/// The path below the shard's host, without a leading slash.
	/// </summary>
	public required string Path { get; init; }

	protected string AbsoluteUri(string? Child = null, params IEnumerable<(string Key, string Value)>? Query)
		=> ApiClient.Shard.Host.AbsoluteUri(Child.IsNotBlank() ? $"{Path}/{Uri.EscapeDataString(Child)}" : Path, Query);

	/// <summary>
	/// Reads the reply as JSON; a reply that is not a success throws.
	/// </summary>
	protected async Task<T?> GetJsonAsync<T>(string Uri, CancellationToken Token)
	{
		using var Response = await ApiClient.SendAsync(ApiClient.Builder.HttpGet().Uri(Uri), Token).DefaultAwait();
		Response.EnsureSuccessStatusCode();
		var Text = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
		return ApiClientJsonSerializer.Instance.Deserialize<T>(Text);
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Path);
}

/// <summary>
/// A path whose reply is a JSON array of records.
/// </summary>
public class ListEndpoint<TJson> : Endpoint
	where TJson : class
{
	/// <summary>
	/// Applied to each record read, e.g. to note the parent that the list was read under.
	/// </summary>
	public Func<TJson, TJson>? Stamp { get; init; }

	public async IAsyncEnumerable<TJson> ListAysnc([EnumeratorCancellation] CancellationToken Token = default)
	{
		var Values = await GetJsonAsync<ImmutableArray<TJson?>?>(AbsoluteUri(), Token).DefaultAwait();
		foreach (var Value in Values.EmptyIfNull().WhereIsNotNull())
			yield return Stamp is null ? Value : Stamp(Value);
	}

	/// <summary>
	/// As <see cref="ListAysnc"/>, but a list that cannot be read gives no records.
	/// </summary>
	public async IAsyncEnumerable<TJson> SafeListAysnc([EnumeratorCancellation] CancellationToken Token = default)
	{
		var Values = new List<TJson>();
		try
		{
			await foreach (var Value in ListAysnc(Token).DefaultAwait())
				Values.Add(Value);
		}
		catch (Exception ex)
		{
			ex.Ignore();
			Values.Clear();
		}
		foreach (var Value in Values)
			yield return Value;
	}
}

/// <summary>
/// A path that gives one record by its id.
/// </summary>
public class ItemEndpoint<TJson> : Endpoint
	where TJson : class
{
	public Task<TJson?> GetAsync(long Id, CancellationToken Token = default)
		=> GetJsonAsync<TJson>(AbsoluteUri($"{Id}"), Token);

	/// <summary>
	/// As <see cref="GetAsync"/>, but a record that cannot be read gives null.
	/// </summary>
	public async Task<TJson?> SafeGetAsync(long Id, CancellationToken Token = default)
	{
		TJson? ret = null;
		try
		{
			ret = await GetAsync(Id, Token).DefaultAwait();
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}
		return ret;
	}
}

/// <summary>
/// The outcome of a read that does not throw: the record, or the error that stopped it.
/// </summary>
public record TryGetResult<TJson>(TJson? Data, Exception? Error) where TJson : class;
