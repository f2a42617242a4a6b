/*
 * Reads a JSON list into an immutable dictionary keyed by item Id; writing emits the dictionary's
 * values as a list.
 */
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public class ListToDictionaryJsonConverter<TKey, TValue> : ListJsonConverter<TValue, ImmutableDictionary<TKey, TValue>>
    where TValue : IHasId<TKey>
{
  /// <summary>
  /// Duplicate Ids make ToImmutableDictionary throw.
  /// </summary>
  protected override ImmutableDictionary<TKey, TValue> FromList(ImmutableList<TValue> This) => This.ToImmutableDictionary(x => x.Id, x => x);
  protected override LinkedList<TValue> ToList(ImmutableDictionary<TKey, TValue> This) => This.Values.ToLinkedList();
}
