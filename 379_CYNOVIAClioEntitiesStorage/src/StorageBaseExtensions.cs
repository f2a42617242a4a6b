/*
 * Lazily turns JSON items into storage rows, storing each item's serialized text in the row's JSON
 * field. Items whose serialization or mapping throws are silently dropped.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Text.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public static class StorageBaseExtensions
{
    /// <summary>
    /// TKey and TStorage appear in no parameter, so callers must give all three type arguments
    /// explicitly.
    /// </summary>
    public static IEnumerable<TStorage> ToStorage<TKey, TStorage, TJson> ( this IEnumerable<TJson> This, ConfiguredJsonSerializer Serializer )
        where TStorage : StorageBase<TKey, TJson>, new()
        where TJson : JsonBase<TKey, TJson>
    {
        foreach (TJson Item in This)
        {
            TStorage? Return = null;
            try
            {
                string Json = GetJson(Item, Serializer);
                TStorage Storage = new TStorage();
                Storage.From(Item);
                Storage.JSON = Json;
                Return = Storage;
            }
            catch (Exception Exception)
            {
                Exception.Ignore();
            }
            // Return is set only after both steps succeed, so a partly filled row is never
            // yielded. Errors from the source sequence itself occur outside the try and still
            // propagate.
            if ( Return is not null )
                yield return Return;
        }
    }
    static string GetJson(object Input, ConfiguredJsonSerializer Serializer) =>
        Serializer.Serialize<object>(Input);
}
