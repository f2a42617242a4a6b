/*
 * Describes one custom section of a project type as read from JSON, with its owning organization
 * and project type IDs, display settings, sorting options and its field definitions as an optional
 * immutable array. DefaultSortField, DefaultSortFieldId and Shares are typed Object?, so how they
 * print depends on the runtime type of the stored value. GetDebuggerDisplayBuilder gives a short
 * debugger label by Name. ToString gives a full dump, where PrintMembers writes the base members
 * and then every property in declaration order.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CustomSectionJson
    : JsonBase<Int64>
    {
    public Int64 OrgId { get; init; }
    public Int64 CustomProjectTypeId { get; init; }
    public Boolean IsCollection { get; init; }
    public String? Name { get; init; }
    public String? InternalName { get; init; }
    public String? Notes { get; init; }
    public String? SectionSelector { get; init; }
    /// <summary>
    /// Null means the array is absent, which is distinct from present but empty; record equality
    /// compares this array by its underlying reference, not by its elements.
    /// </summary>
    public ImmutableArray<CustomFieldDefinitionJson>? CustomFields { get; init; }
    public Object? DefaultSortField { get; init; }
    public Int64 Position { get; init; }
    public String? Icon { get; init; }
    public String? Url { get; init; }
    public Int64 CustomSectionType { get; init; }
    /// <summary>
    /// Optional field IDs: a missing value prints as empty text in PrintMembers, e.g.
    /// "MainLeftFieldId = , ".
    /// </summary>
    public Int64? MainLeftFieldId { get; init; }
    public Int64? MainRightFieldId { get; init; }
    public Boolean TotalMainRight { get; init; }
    public Object? DefaultSortFieldId { get; init; }
    public Boolean DefaultSortIsAsc { get; init; }
    public Object? Shares { get; init; }
    public Int64 DefaultVisibility { get; init; }
    public Boolean IsLockedForNonProjectAdmin { get; init; }


    /// <summary>
    /// Extends the base builder's Data with Name, so the debugger shows a section by its display
    /// name beside what JsonBase supplies.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public override String ToString()
        {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(value: "CustomSectionJson");
        stringBuilder.Append(value: " { ");
        // PrintMembers always returns true, so the text always ends with " }" even when every
        // optional member is null.
        if (PrintMembers(builder: stringBuilder)) stringBuilder.Append(value: ' ');

        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
        }

    protected override Boolean PrintMembers(StringBuilder builder)
        {
        // The comma is written only if the base printed members, which keeps the output from
        // starting with a stray separator.
        if (base.PrintMembers(builder)) builder.Append(value: ", ");
        builder.Append(value: "OrgId");
        builder.Append(value: " = ");
        builder.Append(value: OrgId.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "CustomProjectTypeId");
        builder.Append(value: " = ");
        builder.Append(value: CustomProjectTypeId.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "IsCollection");
        builder.Append(value: " = ");
        builder.Append(value: IsCollection.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Name");
        builder.Append(value: " = ");
        // Casting to Object? picks Append(object), which appends nothing for null, so a missing
        // Name shows as "Name = , InternalName = ...".
        builder.Append(value: (Object?)Name);
        builder.Append(value: ", ");
        builder.Append(value: "InternalName");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)InternalName);
        builder.Append(value: ", ");
        builder.Append(value: "Notes");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Notes);
        builder.Append(value: ", ");
        builder.Append(value: "SectionSelector");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)SectionSelector);
        builder.Append(value: ", ");
        builder.Append(value: "CustomFields");
        builder.Append(value: " = ");
        builder.Append(value: CustomFields.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "DefaultSortField");
        builder.Append(value: " = ");
        // Object? members print through their runtime type's ToString, and a null value leaves the
        // slot empty.
        builder.Append(value: (Object?)DefaultSortField);
        builder.Append(value: ", ");
        builder.Append(value: "Position");
        builder.Append(value: " = ");
        builder.Append(value: Position.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Icon");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Icon);
        builder.Append(value: ", ");
        builder.Append(value: "Url");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Url);
        builder.Append(value: ", ");
        builder.Append(value: "CustomSectionType");
        builder.Append(value: " = ");
        builder.Append(value: CustomSectionType.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "MainLeftFieldId");
        builder.Append(value: " = ");
        builder.Append(value: MainLeftFieldId.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "MainRightFieldId");
        builder.Append(value: " = ");
        builder.Append(value: MainRightFieldId.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "TotalMainRight");
        builder.Append(value: " = ");
        // Booleans print as True or False and Int64 values through their ToString, so Position 3
        // and TotalMainRight false yield "Position = 3" and "TotalMainRight = False".
        builder.Append(value: TotalMainRight.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "DefaultSortFieldId");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)DefaultSortFieldId);
        builder.Append(value: ", ");
        builder.Append(value: "DefaultSortIsAsc");
        builder.Append(value: " = ");
        builder.Append(value: DefaultSortIsAsc.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Shares");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Shares);
        builder.Append(value: ", ");
        builder.Append(value: "DefaultVisibility");
        builder.Append(value: " = ");
        builder.Append(value: DefaultVisibility.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "IsLockedForNonProjectAdmin");
        builder.Append(value: " = ");
        builder.Append(value: IsLockedForNonProjectAdmin.ToString());
        // Returning true tells ToString, and any derived record calling this method, that members
        // were written, so they add their separator.
        return true;
        }
    }
