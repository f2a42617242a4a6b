/*
 * Gives each picklist CSV column its header name, one per field of the row record, matching that
 * record's property names. Each name is held in a one-element array that is wrapped as an
 * immutable array without being copied.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record CustomFieldDefinitionPicklistCsvColumns : DisplayRecord
{
public static ImmutableArray<string> CodeColumn { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["CustomFieldDefinitionPicklist_Code"]);
public static ImmutableArray<string> DescriptionColumn { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["CustomFieldDefinitionPicklist_Description"]);
public static ImmutableArray<string> EnabledColumn { get; } = ImmutableCollectionsMarshal.AsImmutableArray(["CustomFieldDefinitionPicklist_Enabled"]);
}
