/*
 * Models an option set definition read from JSON and picks the concrete record from the
 * @odata.type discriminator: standard option sets carry an Options list, and boolean ones carry a
 * true and a false option. GetOptions hides that split, so callers get one sequence of options
 * whatever the subtype. The inherited Id is bound to the MetadataId JSON name, and the labels are
 * nested LabelJson records.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

[PublicAPI]
[JsonPolymorphic(TypeDiscriminatorPropertyName = "@odata.type")]
[JsonDerivedType(derivedType: typeof(StandardOptionSetDefinitionJson), typeDiscriminator: "#Microsoft.Dynamics.CRM.OptionSetMetadata")]
[JsonDerivedType(derivedType: typeof(BooleanOptionSetDefinitionJson), typeDiscriminator: "#Microsoft.Dynamics.CRM.BooleanOptionSetMetadata")]
public record OptionSetDefinitionJson : JsonRecord<string>
{
    /// <summary>
    /// The getter and init setter only forward to the base Id; the override exists to give it the
    /// MetadataId JSON name.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("MetadataId")]
    // ReSharper disable once RedundantOverriddenMember
    public override string Id
    {
        get => base.Id;
        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once RedundantNameQualifier
        [UsedImplicitly]
        [JsonConstructorOnly]
        init => base.Id = value;
    }

    [JsonInclude]
    [JsonPropertyName("Name")]
    public required string Name { get; [UsedImplicitly] [JsonConstructorOnly] init; }
    
    [JsonInclude]
    [JsonPropertyName("OptionSetType")]
    public required OptionSetDefinitionJsonOptionSetType OptionSetType { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("Description")]
    public required LabelJson? Description { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("DisplayName")]
    public required LabelJson? DisplayName { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("IntroducedVersion")]
    public required string? IntroducedVersion { get; [UsedImplicitly] [JsonConstructorOnly] init; }
    
    [JsonInclude]
    [JsonPropertyName("IsGlobal")]
    public required bool IsGlobal { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("IsManaged")]
    public required bool IsManaged { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("IsCustomOptionSet")]
    public required bool IsCustomOptionSet { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    /// <summary>
    /// The null-conditional chain yields null when DisplayName or its user label is missing, so a
    /// set without a display name still renders, with Name as the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(value: DisplayName?.UserLocalizedLabel?.Label)
                .Postfix.Add(value: Name);
}

public static class OptionSetDefinitionJsonExtensions
{
    /// <summary>
    /// Picks the options by runtime type. A boolean set yields TrueOption then FalseOption, with
    /// nulls removed by WhereIsNotNull and the result copied into a list. A standard set yields
    /// Options, or an empty array when Options is null. Any other instance, such as a plain
    /// OptionSetDefinitionJson, yields the initial empty sequence.
    /// </summary>
    public static IEnumerable<OptionSetDefinitionJsonOption> GetOptions(this OptionSetDefinitionJson This)
    {
        var OptionSetOptions = Enumerable.Empty<OptionSetDefinitionJsonOption>();

        if (This is BooleanOptionSetDefinitionJson BooleanOptionSet)
        {
            OptionSetOptions = new[] { BooleanOptionSet.TrueOption, BooleanOptionSet.FalseOption }
                              .WhereIsNotNull()
                              .ToList();
        }
        else if (This is StandardOptionSetDefinitionJson StandardOptionSet)
        {
            OptionSetOptions = StandardOptionSet.Options ?? ImmutableArray<OptionSetDefinitionJsonOption>.Empty;
        }

        return OptionSetOptions;
    }
}
