using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal record ActivityTag1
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

    private static ActivityTag1 Parser
    (
        DataReaderParserContext Context
    )
    {
        string Code;
        return new()
        {
            Id = Code = Context.TryParseString(@"ENAClientMatter",
                ModifyForBoolean: true),
            ReferenceCode = Code,
            Subject = Context.TryParseString(@"Description",
                ModifyForBoolean: true),
            Description = Context.TryParseString(@"Description",
                ModifyForBoolean: true)
        };
    }

    public static IAsyncEnumerable<ActivityTag1>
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
                [ENAClientMatter],
                MAX([Description]) AS [Description]
            FROM
                [ae]
            GROUP BY
                [ENAClientMatter]
            """;

        return LegacyParser.ListAsync<ActivityTag1>(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Parser: Parser,
            Query: CommandText,
            Token: Token);
    }


    [SetsRequiredMembers]
    protected ActivityTag1
    (
        ActivityTag1 original
    )
        : base(original)
    {
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
        Description = original.Description;
    }
}
