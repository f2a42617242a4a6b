/*
 * Shared record for dictionary type and aspect definitions, carrying the title, container flag,
 * associations, properties, mandatory aspects and owning model read from JSON. ToString and
 * PrintMembers follow the record printing pattern: a derived record calls the base PrintMembers
 * first, adds a comma when the base wrote anything, then appends its own name = value pairs.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Alfresco;

public record DefinitionJson : JsonBase
{
    public bool IncludedInSuperTypeQuery { get; init; }
    public bool IsContainer { get; init; }
    public string? Title { get; init; }
    public ImmutableArray<AssociationJson>? Associations { get; init; }
    public ImmutableArray<PropertyJson>? Properties { get; init; }
    public ImmutableArray<string>? MandatoryAspects { get; init; }
    /// <summary>
    /// Declared non-nullable but holds null until an initializer or deserialization sets it.
    /// </summary>
    public ModelJson Model { get; init; } = null!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Appends the title to the debugger display postfix; the null-forgiving operator lets a
        // null Title reach Add unchanged.
        return base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(Title!);
    }

    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append($"{nameof(DefinitionJson)} {{ ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A separator is needed only when the base record printed at least one member.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(IncludedInSuperTypeQuery)} = ");
        builder.Append(IncludedInSuperTypeQuery.ToString());
        builder.Append($", {nameof(IsContainer)} = ");
        builder.Append(IsContainer.ToString());
        builder.Append($", {nameof(Title)} = ");
        builder.Append((object?)Title);
        builder.Append($", {nameof(Associations)} = ");
        // ToString on the nullable wrapper prints empty text when the list is missing.
        builder.Append(Associations.ToString());
        builder.Append($", {nameof(Properties)} = ");
        builder.Append(Properties.ToString());
        builder.Append($", {nameof(MandatoryAspects)} = ");
        builder.Append(MandatoryAspects.ToString());
        builder.Append($", {nameof(Model)} = ");
        builder.Append((object?)Model);
        // Returning true tells the calling ToString to add the space before the closing brace.
        return true;
    }
}
