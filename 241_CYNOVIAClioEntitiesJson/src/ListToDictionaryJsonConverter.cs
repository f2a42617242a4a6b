/*
 * Shorthand for the keyed converter when item Ids are long.
 */
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public class ListToDictionaryJsonConverter<TValue> : ListToDictionaryJsonConverter<long, TValue> where TValue : IHasId<long>;
