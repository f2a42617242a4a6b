namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// The fields every Clio record carries: id, ETag, timestamps and the redaction flag; the storage
/// rows implement it too, so they copy these fields from a record.
/// </summary>
public interface IJsonBase<TKey> : IHasId<TKey>, IRecordBase, IETag, IRedacted;
