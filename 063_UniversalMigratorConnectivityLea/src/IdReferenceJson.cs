/*
 * Entity reference that accepts either an Id or an __Id field, and exposes the first non-blank
 * one, checking Id first, as Value.
 */
namespace UniversalMigrator.Connectivity.Leap;

public record IdReferenceJson : DisplayRecord, IHasId<string>
{
    public string Id { get; init; } = default!;

    public string __Id { get; init; } = default!;

    public string Value => new[] { Id, __Id }.WhereIsNotBlank().Coalesce();

    /// <summary>
    /// This is an explicit interface member, so IHasId callers get the coalesced Value rather than
    /// the raw Id.
    /// </summary>
    string IHasId<string>.Id => Value;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(Value);
}

public record IdReferenceJson<TEntity> : IdReferenceJson
{
}
