/*
 * Shared base for picklist records such as Ethnicity, EyeColor and HairColor, adding an ordering
 * number and a text label.
 */
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal abstract record PicklistItem : LegacyRecord<long>
{
    public required long DisplayOrder { get; init; }
    public required string? Subject { get; init; }

    /// <summary>
    /// Puts Subject in the type slot of the debugger view.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Subject);
}
