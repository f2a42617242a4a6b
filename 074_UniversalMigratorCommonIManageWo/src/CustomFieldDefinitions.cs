/*
 * Fixes the type of each of 31 numbered custom fields in a frozen lookup, using a storage table
 * name for presets and packet-kind names for the rest: ids 1–12 and 29–31 are presets, 13–16 text
 * lines, 17–20 numbers, 21–24 dates and 25–28 check boxes.
 */
using System.Collections.Frozen;
using System.Data;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.IManageWork;

public static class CustomFieldDefinitions
{
    public static int Client { get; } = 1;
    public static int Matter { get; } = 2;

    public static string Preset { get; } = MigrationDbContextTables.CustomFieldPresetPacket;
    public static string String { get; } = CustomFieldDefinitionPacketKind.TextLine;
    public static string DateTime { get; } = CustomFieldDefinitionPacketKind.DateTime;
    public static string Number { get; } = CustomFieldDefinitionPacketKind.Number;
    public static string Bool { get; } = CustomFieldDefinitionPacketKind.CheckBox;

    /// <summary>
    /// ToFrozenDictionary throws on a repeated id, so each pair must stay unique; indexing an
    /// absent id such as 0 or 32 throws KeyNotFoundException, so callers with unchecked ids need
    /// TryGetValue.
    /// </summary>
    public static FrozenDictionary<int, CustomFieldDefinition> Definitions { get; } =
        new (int Id, string Type)[]
        {
            (1, Preset), (2, Preset), (3, Preset), (4, Preset), (5, Preset), (6, Preset),
            (7, Preset), (8, Preset), (9, Preset), (10, Preset), (11, Preset), (12, Preset),
            (13, String), (14, String), (15, String), (16, String),
            (17, Number), (18, Number), (19, Number), (20, Number),
            (21, DateTime), (22, DateTime), (23, DateTime), (24, DateTime),
            (25, Bool), (26, Bool), (27, Bool), (28, Bool),
            (29, Preset), (30, Preset), (31, Preset),
        }
        .Select(x => new CustomFieldDefinition() { Id = x.Id, Type = x.Type })
        .ToFrozenDictionary(x => x.Id);
}

public record CustomFieldDefinition : IdRecord<int>
{
    public required string Type { get; init; }
}
