/*
 * Streams every row of the ActivityCategory table as string-keyed records. ListAsync builds a
 * SELECT * query from the type name and hands it, with the row parser, to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

#nullable enable

internal record ActivityCategory : LegacyRecord<string>
{
    public required string DisplayNumber { get; init; }

    public required string Subject { get; init; }

    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data
               .Add(Subject);

    static ActivityCategory Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Code(nameof(Id)),
            DisplayNumber = Context.Code(nameof(Id)),
            Subject = Context.Desc(nameof(Subject)),
            IsActive = !Context.RetiredBool(nameof(IsActive)),
        };

    public static IAsyncEnumerable<ActivityCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = $"SELECT * FROM {nameof(ActivityCategory)};";

        return LegacyParser.ListAsync<ActivityCategory>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
