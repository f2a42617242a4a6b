namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// Marks records whose ETag does not change with every change to their content (e.g. when only a
/// custom field value changes), so the ETag cannot tell whether a cached copy is current.
/// </summary>
public interface IETagIsNotReliable;
