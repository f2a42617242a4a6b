/*
 * Turns rows of a CSV with dynamic headers into DocumentFileAttributeCsv values in two steps. The
 * configuration record names the header each field is read from, with defaults taken from
 * DocumentFileAttributeCsvColumns. GetParser turns those references into column processors held by
 * the parser record. Parse then runs every processor against the same DynamicCsv row, so a
 * configuration must be turned into a parser before any row is read.
 */
namespace UniversalMigrator.Extract.PeltaVik.Agents;

using System.Collections.Immutable;
using CsvHelper;
using UniversalMigrator.Extract.Csv;

public record DocumentFileAttributeCsvConfiguration : DisplayRecord, IDynamicCsvParserSource<DocumentFileAttributeCsv>
{
    /// <summary>
    /// The column references are init-only, so a caller can replace one header through an object
    /// initializer or a with expression while the others keep their defaults.
    /// </summary>
    public HeaderReference NevColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileAttributeCsvColumns.Nev);

    public HeaderReference NameColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileAttributeCsvColumns.Name);

    public HeaderReference ParentsColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileAttributeCsvColumns.Parents);

    public HeaderReference LocationsColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileAttributeCsvColumns.Locations);

    public HeaderReference ClientIdColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileAttributeCsvColumns.ClientId);

    public HeaderReference MatterIdColumn { get; init; } = HeaderReferences.FromColumn(DocumentFileAttributeCsvColumns.MatterId);

    /// <summary>
    /// MatterId is built from both the client and matter columns, so changing ClientIdColumn also
    /// changes how MatterId is read.
    /// </summary>
    public IDynamicCsvParser<DocumentFileAttributeCsv> GetParser()
    {
        return new DocumentFileAttributeCsvParser
        {
            Nev = ColumnProcessors.FromStringColumn(NevColumn),
            Name = ColumnProcessors.FromStringColumn(NameColumn),
            Parents = ColumnProcessors.FromFunc(x => AgentHelpers.GetEnvIds(x, ParentsColumn)),
            Locations = ColumnProcessors.FromFunc(x => AgentHelpers.GetEnvIds(x, LocationsColumn)),
            ClientId = ColumnProcessors.FromStringColumn(ClientIdColumn),
            MatterId = ColumnProcessors.FromDisplayNumberColumns(ClientIdColumn, MatterIdColumn),
        };
    }
}

/// <summary>
/// Every processor is required, so a parser cannot be created unless each output field has a
/// source.
/// </summary>
public record DocumentFileAttributeCsvParser : DisplayRecord, IDynamicCsvParser<DocumentFileAttributeCsv>
{
    public required IColumnProcessor<string> Nev { get; init; }

    public required IColumnProcessor<string> Name { get; init; }

    public required IColumnProcessor<ImmutableArray<string>> Parents { get; init; }

    public required IColumnProcessor<ImmutableArray<string>> Locations { get; init; }

    public required IColumnProcessor<string> ClientId { get; init; }

    public required IColumnProcessor<string> MatterId { get; init; }

    /// <summary>
    /// All fields are read from the same row, and an exception from any processor stops the whole
    /// record from being built.
    /// </summary>
    public DocumentFileAttributeCsv Parse(DynamicCsv Input)
    {
        return new DocumentFileAttributeCsv
        {
            Nev = Nev.GetValue(Input),
            Name = Name.GetValue(Input),
            Parents = Parents.GetValue(Input),
            Locations = Locations.GetValue(Input),
            ClientId = ClientId.GetValue(Input),
            MatterId = MatterId.GetValue(Input),
        };
    }
}
