/*
 * Holds one key-value entry of external metadata, and its debugger display puts the key under Id
 * and the value under Data.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record ExternalMetadataMapJson : JsonBase
{
    public string Key { get; init; }
    public string Value { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Key).Data.Add(this.Value);
    }
}
