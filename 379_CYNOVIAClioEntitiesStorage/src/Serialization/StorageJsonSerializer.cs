/*
 * Supplies a fresh default JsonSerializerOptions, with no converters or naming policy set, on
 * every call.
 */
using System.Text.Json;
namespace CYNOVIA.Clio.Entities.Storage.Serialization;
public class StorageJsonSerializer : StaticJsonSerializer<StorageJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions() => new ( );
}
