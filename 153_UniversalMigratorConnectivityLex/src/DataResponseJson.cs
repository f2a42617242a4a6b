/*
 * Response envelopes from the API and extension methods that unwrap them. Each envelope may carry
 * API version info, a Problem flag and a payload in Data. The extensions return the payload, or
 * default when the envelope itself is null. The checked variants throw when Problem is true. The
 * async overloads await the request task first and then unwrap the result.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;
public static class DataResponseJsonExtensions
{
	public static T? AsData<T>(this DataResponseJson<T>? This) => This is null ? default : This.Data;
	public static T? AsDataOrException<T>(this DataResponseJson<T>? This)
	{
		if (This is null) { return default; }

		// Only an explicit true throws; a null or false Problem returns Data as is. The exception
		// carries no message.
		if (This.Problem == true)
		{
			throw new InvalidOperationException();
		}
		return This.Data;
	}

	public static async Task<T?> AsDataAsync<T>(this Task<ItemResponseJson<T>?> This) => (await This).AsData();
	public static async Task<T?> AsDataOrExceptionAsync<T>(this Task<ItemResponseJson<T>?> This) => (await This).AsDataOrException();

	public static async Task<ImmutableArray<T>?> AsDataAsync<T>(this Task<ListResponseJson<T>?> This) => (await This).AsData();
	public static async Task<ImmutableArray<T>?> AsDataOrExceptionAsync<T>(this Task<ListResponseJson<T>?> This) => (await This).AsDataOrException();
}
public record ResponseJson : JsonRecord;
/// <summary>
/// Data here is a nullable ImmutableArray, so unwrapping a list yields null rather than an empty
/// array when the payload is missing.
/// </summary>
public record ListResponseJson<TJson> : DataResponseJson<ImmutableArray<TJson>?>;
public record ItemResponseJson<TJson> : DataResponseJson<TJson>;
public record DataResponseJson<TJson> : JsonRecord
{
	public ApiVersionJson? ApiVersion { get; init; }
	public bool? Problem { get; init; }
	/// <summary>
	/// The payload is read from and written to the JSON property named "mysql", not "data".
	/// </summary>
	[JsonPropertyName("mysql")]
	public TJson? Data { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Data);
}
