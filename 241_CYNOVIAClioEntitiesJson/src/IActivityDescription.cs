/*
 * Marker interface: an IJsonBase<long> that adds no members of its own.
 */
namespace CYNOVIA.Clio.Entities.Json;

public interface IActivityDescription : IJsonBase<long>;
