using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal record ActivityExpenseEntry_Unbilled
    : ActivityExpenseEntry
{
    private static ActivityExpenseEntry_Unbilled Parser
    (
        DataReaderParserContext Context
    )
        =>
        new()
        {
            Id = Context.TryParseLong(@"ae"),
            MatterId = Context.TryParseLong(@"Matter"),
            ExpenseActivityId = Context.TryParseString(
                @"ENAClientMatter",
                ModifyForBoolean: true),
            BillId = default,
            BatchNumber = Context.TryParseLong(@"Batch#"),
            RecordNumber = Context.TryParseLong(@"Record#"),
            Description = Context.TryParseString(
                @"Description",
                ModifyForBoolean: true),
            Units = Context.TryParseDecimal(@"Units"),
            UnitPrice = Context.TryParseDecimal(@"UnitPrice"),
            Total = Context.TryParseDecimal(@"Total"),
            Date_Local = Context.TryParseDateTime(@"dateae"),
            UserId = Context.TryParseLong(@"User#").DefaultIsNull()
        };

    public static IAsyncEnumerable<ActivityExpenseEntry_Unbilled>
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
                [ae],
                [Matter],
                [ENAClientMatter],
                [Bill],
                [Batch#],
                [Record#],
                [Description],
                [Units],
                [UnitPrice],
                [Total],
                [dateae],
                [User#]
            FROM
                [xae]
            """;

        return LegacyParser.ListAsync<ActivityExpenseEntry_Unbilled>(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Parser: Parser,
            Query: CommandText,
            Token: Token);
    }


    [SetsRequiredMembers]
    protected ActivityExpenseEntry_Unbilled
    (
        ActivityExpenseEntry_Unbilled original
    )
        : base(original)
    {
    }
}
