/*
 * Holds a key and value pair read from JSON and exposes its Key as the IHasId id; both strings
 * default to empty.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record KeyValueJson : JsonBase, IHasId<string>
{
    public string Key { get; init; } = string.Empty;

    public string Value { get; init; } = string.Empty;

    string IHasId<string>.Id => Key;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(Key)
        .Data.Add(Value);
}
