/*
 * Groups a metadata version with a list of key-value map entries. The list defaults to empty, so
 * an instance created without setting it does not carry a null list.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record ExternalMetadataJson : JsonBase
{
    public string MetadataVersion { get; init; }
    public ImmutableList<ExternalMetadataMapJson> ExternalMetadataMap { get; init; } = [];

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.MetadataVersion);
    }
}
