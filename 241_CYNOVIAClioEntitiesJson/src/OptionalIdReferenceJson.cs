namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A reference whose id may be missing (TKey is then nullable, e.g. long?), as found nested in
/// records that are not complete yet.
/// </summary>
public record OptionalIdReferenceJson<TKey> : JsonRecord<TKey>;
