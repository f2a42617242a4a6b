/*
 * Describes a project type configuration read as JSON: its organization, naming, ordering and
 * visibility flags, plus nested sections, vital definitions and phases as optional immutable
 * arrays. Only the text rendering is overridden here; with no GetDebuggerDisplayBuilder override
 * in this record, the debugger display comes from JsonBase. Records compare their fields by value,
 * but ImmutableArray compares its underlying array by reference. So two configurations with equal
 * contents in separately built arrays are not equal.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CustomProjectTypeConfigurationJson
    :JsonBase<Int64>
    {
    public Int64 OrgId { get; init; }
    public String? Name { get; init; }
    public String? Abbreviation { get; init; }
    public Boolean IsFavorite { get; init; }
    public Int64 Position { get; init; }
    public Boolean IsVisible { get; init; }
    /// <summary>
    /// A null value (no array) and a present but empty array are distinct states, so callers must
    /// check HasValue before reading elements.
    /// </summary>
    public ImmutableArray<CustomSectionJson>? CustomSections { get; init; }
    public String? Notes { get; init; }
    public ImmutableArray<VitalDefinitionJson>? VitalDefinitions { get; init; }
    public ImmutableArray<CustomProjectPhaseJson>? Phases { get; init; }

    public override String ToString()
        {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(value: "CustomProjectTypeConfigurationJson");
        stringBuilder.Append(value: " { ");
        // PrintMembers always returns true, so a space always comes before the closing brace.
        if (PrintMembers(builder: stringBuilder)) stringBuilder.Append(value: ' ');
        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
        }

    protected override Boolean PrintMembers(StringBuilder builder)
        {
        if (base.PrintMembers(builder)) builder.Append(value: ", ");
        builder.Append(value: "OrgId");
        builder.Append(value: " = ");
        builder.Append(value: OrgId.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Name");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Name);
        builder.Append(value: ", ");
        builder.Append(value: "Abbreviation");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Abbreviation);
        builder.Append(value: ", ");
        builder.Append(value: "IsFavorite");
        builder.Append(value: " = ");
        builder.Append(value: IsFavorite.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Position");
        builder.Append(value: " = ");
        builder.Append(value: Position.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "IsVisible");
        builder.Append(value: " = ");
        builder.Append(value: IsVisible.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "CustomSections");
        builder.Append(value: " = ");
        // The arrays are printed through the nullable's ToString, which yields empty text when the
        // array is absent; this code does not list the elements one by one.
        builder.Append(value: CustomSections.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Notes");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Notes);
        builder.Append(value: ", ");
        builder.Append(value: "VitalDefinitions");
        builder.Append(value: " = ");
        builder.Append(value: VitalDefinitions.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Phases");
        builder.Append(value: " = ");
        builder.Append(value: Phases.ToString());
        return true;
        }
    }
