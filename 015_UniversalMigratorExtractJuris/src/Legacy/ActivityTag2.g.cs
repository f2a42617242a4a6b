using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal record ActivityTag2
    : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public override global::System.DisplayBuilder
        GetDebuggerDisplayBuilder
        (
            global::System.DisplayBuilder Builder
        )
        =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject);

    private static ActivityTag2 Parser
    (
        DataReaderParserContext Context
    )
    {
        string Code;
        return new()
        {
            Id = Code = Context.TryParseString(@"Subject",
                ModifyForBoolean: true),
            ReferenceCode = Code,
            Subject = Context.TryParseString(@"Subject",
                ModifyForBoolean: true),
            Description = Context.TryParseString(@"Subject",
                ModifyForBoolean: true)
        };
    }

    public static IAsyncEnumerable<ActivityTag2>
        ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        const string CommandText =
            """
            SELECT
                [Subject]
            FROM
                [ae]
            GROUP BY
                [Subject]
            """;

        return LegacyParser.ListAsync<ActivityTag2>(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Parser: Parser,
            Query: CommandText,
            Token: Token);
    }


    [SetsRequiredMembers]
    protected ActivityTag2
    (
        ActivityTag2 original
    )
        : base(original)
    {
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
        Description = original.Description;
    }
}
