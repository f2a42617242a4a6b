using System.Text.Json;

namespace System.Data;

/// <summary>
/// A record keyed by <see cref="Id"/>; derived records may override Id, e.g. to read it from
/// another JSON property name. The debugger display shows the id.
/// </summary>
public record IdRecord<TId> : JsonRecord, IHasId<TId>
{
	public virtual TId Id { get; init; } = default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
}
