/*
 * Adds an ETag, a redaction flag and creation and update times to an id reference for records
 * keyed by TKey.
 */
using System;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// The constraint lets TSelf name the deriving record, as AvatarJson and WebHookJson do by passing
/// their own type.
/// </summary>
public record JsonBase<TKey, TSelf> : IdReferenceJson<TKey, TSelf>, IJsonBase<TKey> where TSelf : JsonBase<TKey, TSelf>
{
	public string         ETag      { get; init; }
	public bool           Redacted  { get; init; }
	public DateTimeOffset Created_At { get; init; }
	public DateTimeOffset Updated_At { get; init; }
}
