/*
 * Maps a CSV column to a packet status using ordinal, case-sensitive matching: the text "A" yields
 * Active, while "a" or "Active" yield Inactive.
 */
using CsvHelper;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

using static CsvHelper.HeaderReference;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal static class CustomColumnProcessors
{
    public static IColumnProcessor<PacketStatus> FromActive(HeaderReference Column)
        => ColumnProcessors.FromFunc(x => x.TryGetValue(Column).AsText().Equals("A")
            ? PacketStatus.Active
            : PacketStatus.Inactive);
}
