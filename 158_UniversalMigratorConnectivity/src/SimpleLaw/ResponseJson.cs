/*
 * Models API response envelopes: every response may carry an ErrorJson, the typed variant adds a
 * Data payload, and the list variant's payload is a nullable immutable array.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ResponseJson : JsonRecord
{
	public ErrorJson? Error { get; init; }
}

public record ErrorJson : JsonRecord
{
	public string? Type { get; init; }
	public string? Message { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type).Data.Add(Message);
}

public record ListResponseJson<TData> : ResponseJson<ImmutableArray<TData>?>;

public record ResponseJson<TData> : ResponseJson
{
	/// <summary>
	/// The default! initializer starts Data unset without a nullable warning, so a missing payload
	/// stays at its default.
	/// </summary>
	public TData Data { get; init; } = default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.TryInherit(Data);
}
