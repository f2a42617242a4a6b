using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Provides usually support for <see href="https://vimeo.com/help/api">Vimeo API</see> endpoint functionality.
/// </summary>
public abstract class Endpoint : DisplayClass
{
	/// <summary>
	/// Gets the client for accessing the "Vimeo API".
	/// </summary>
	public required ApiClient ApiClient { get; init; }

	/// <param name="Fragments">The path of the endpoint.</param>
	protected string AbsoluteUri(string Fragments) => ApiClient.AbsoluteUri(Fragments);

	/// <summary>
	/// Creates a copy of the specified <paramref name="Input"/> including also the id parsed from
	/// <paramref name="Uri"/>.
	/// </summary>
	/// <returns>The new instance.</returns>
	protected static T? WithIdFromUri<T>(T? Input, string? Uri)
	where T : JsonBase<long>
	{
		T? ret = Input;
		if (ret is not null)
		{
			long? Id = GetIdFromUri(Uri);
			// The id is replaced only when parsing succeeded; otherwise the input is returned
			// unchanged.
			if (Id is { } id) ret = (T)((JsonBase<long>)ret with { Id = id });
		}

		return ret;
	}

	protected static long? GetIdFromUri(string? Uri)
	{
		long? ret = null;
		if (Uri is not null)
		{
			// Only the last non-empty path segment is used, so "/videos/123/" yields 123.
			string Value = Uri.SplitPath(StringSplitOptions.RemoveEmptyEntries).TakeLast(1).Coalesce();
			// A last segment that is not a number yields null rather than an error.
			ret = Value.Parse().AsLong().TryGetValue();
		}

		return ret;
	}
}
