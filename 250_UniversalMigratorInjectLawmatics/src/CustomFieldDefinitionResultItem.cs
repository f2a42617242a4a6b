/*
 * Defines the item stored in each CustomFieldDefinitionResult slot, which names a custom field id,
 * a core field name or both. It comes with extensions that collect the ids across a result and
 * test an item for content. Its ToString is assembled from PrintMembers rather than serialized.
 */
using System.Collections.Immutable;
using System.Text;

using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

public record CustomFieldDefinitionResultItem
    : DisplayRecord
{
    public string? CustomFieldId { get; init; }
    public string? CoreFieldName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
                .Data
                .AddExpression(
                    CustomFieldId)
                .Data
                .AddExpression(
                    CoreFieldName);
    }
    public override string ToString()
    {
        var Builder = new StringBuilder();
        // With no base members the output looks like CustomFieldDefinitionResultItem{CustomFieldId
        // = 42, CoreFieldName =  }. The space before the closing brace is always added, because
        // PrintMembers always returns true.
        Builder
            .Append(@"CustomFieldDefinitionResultItem")
            .Append(@"{");

        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');

        return Builder.ToString();
    }
    protected override bool PrintMembers(
        StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"CustomFieldId = ");
        builder.Append((object?)CustomFieldId);
        builder.Append(@", ");
        builder.Append(@"CoreFieldName = ");
        builder.Append((object?)CoreFieldName);

        return true;
    }
}

public static class CustomFieldDefinitionResultItemExtensions
{
    public static ImmutableArray<string> GetCustomFieldIds(
        this CustomFieldDefinitionResult This)
    {
        // Ids are taken in the order person, company, matter, practice area and filtered through
        // WhereIsNotBlank. CoreFieldName is never collected, so a slot set through
        // SetCoreFieldName contributes nothing.
        return
            new string?[]
            {
                This?.Contact_Person?.CustomFieldId,
                This?.Contact_Company?.CustomFieldId,
                This?.Matter?.CustomFieldId,
                This?.PracticeArea?.CustomFieldId
            }
            .WhereIsNotBlank()
            .ToImmutableArray();
    }

    public static bool HasAnyResult(
        this CustomFieldDefinitionResultItem? This)
    {
        var Result
            = false;

        // A null item counts as having no result instead of throwing.
        if (This is not null)
        {
            Result
                =
                 This.CustomFieldId.IsNotBlank()
                 || This.CoreFieldName.IsNotBlank();
        }

        return Result;
    }
}
