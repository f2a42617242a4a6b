/*
 * Groups the localized texts of one label: the full list across languages and the single label for
 * the current user. That user label's language code and text also drive this record's debugger
 * view.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.DynamicsBase;

[PublicAPI]
public record LabelJson : DisplayRecord
{
    [JsonInclude]
    [JsonPropertyName("LocalizedLabels")]
    public required ImmutableArray<EntityDefinitionJsonLocalizedLabel>? LocalizedLabels { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("UserLocalizedLabel")]
    public required EntityDefinitionJsonLocalizedLabel? UserLocalizedLabel { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Inherit(item: UserLocalizedLabel);
}
