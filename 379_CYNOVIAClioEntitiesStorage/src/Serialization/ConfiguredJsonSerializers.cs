/*
 * Exposes StorageJsonSerializer's shared static instance, typed as ConfiguredJsonSerializer, as
 * Storage.
 */
using System.Text.Json;
namespace CYNOVIA.Clio.Entities.Storage.Serialization;
public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Storage { get; } = StaticJsonSerializer<StorageJsonSerializer>.Instance;
}
