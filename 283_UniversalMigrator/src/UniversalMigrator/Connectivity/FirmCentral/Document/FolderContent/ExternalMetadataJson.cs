/*
 * Carries a metadata version plus an untyped map object; the debugger display repeats
 * MetadataVersion in its id, type and data slots.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

public record ExternalMetadataJson : JsonBase
{
    public string MetadataVersion { get; init; }
    public object ExternalMetadataMap { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(MetadataVersion)
            .Type.Add(MetadataVersion)
            .Data.Add(MetadataVersion);
}
