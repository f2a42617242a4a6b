using System.Text.Json;

namespace System.Data;

/// <summary>
/// A reference to another object by its <see cref="IdRecord{TId}.Id"/>, as APIs nest them
/// (<c>{ "id": 1 }</c>); the full objects derive from it, so an object is a reference to itself.
/// </summary>
public record IdReferenceJson<TKey> : JsonRecord<TKey>;

/// <summary>
/// A reference to an object of type <typeparamref name="TJson"/>: TJson only tags what the id
/// refers to and adds no members.
/// </summary>
public record IdReferenceJson<TKey, TJson> : IdReferenceJson<TKey>;
