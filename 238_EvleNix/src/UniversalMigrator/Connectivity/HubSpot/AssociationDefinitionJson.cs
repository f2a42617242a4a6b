/*
 * Immutable records for associations between objects. A resolved definition carries a string id,
 * the source and target types, a category and a label, while the raw form keeps only a numeric
 * type id with its category and label. Association values come in a resolved form, with one
 * definition and string ids for both ends, and a raw form, with a numeric target id and an
 * optional list of raw definitions. The debugger-display overrides build on the base builder's
 * output.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record AssociationDefinitionJson
    : DisplayRecord, IHasId<string>
{
    public required string FromType { get; init; }

    public required string ToType { get; init; }

    public required string Category { get; init; }

    public required string Label { get; init; }

    public required string Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id)
            .Type.AddMapping(FromType, ToType)
            .Data.Add(Label)
            .Postfix.Add(Category);
    }
}

public static class AssociationDefinitionCategories
{
    /// <summary>
    /// Evaluates to the text "System": nameof here takes the property's own name, not the System
    /// namespace.
    /// </summary>
    public static string System { get; } = nameof(System);
}

public static class AssociationDefinitionLabels
{
    /// <summary>
    /// Evaluates to the text "Primary", from the property's own name.
    /// </summary>
    public static string Primary { get; } = nameof(Primary);
}

public record AssociationDefinitionJsonRaw
    : DisplayRecord
{
    public required string Category { get; init; }

    public required string Label { get; init; }

    public required long TypeId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(TypeId)
            .Data.Add(Label)
            .Postfix.Add(Category);
    }
}

public record AssociationValueJson
    : DisplayRecord
{
    public required AssociationDefinitionJson AssociationDefinition { get; init; }

    public required string FromObjectId { get; init; }

    public required string ToObjectId { get; init; }
}

public record AssociationValueJsonRaw
    : DisplayRecord
{
    /// <summary>
    /// Null when no association types were given, which is distinct from an empty array.
    /// </summary>
    public ImmutableArray<AssociationDefinitionJsonRaw>? AssociationTypes { get; init; }

    public long ToObjectId { get; init; }
}
