using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy;

internal record ActivityExpenseEntry_Billed
    : ActivityExpenseEntry
{
    private static ActivityExpenseEntry_Billed Parser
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
            BillId = Context.TryParseLong(@"Bill"),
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

    public static IAsyncEnumerable<ActivityExpenseEntry_Billed>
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
                [ae]
            """;

        return LegacyParser.ListAsync<ActivityExpenseEntry_Billed>(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Parser: Parser,
            Query: CommandText,
            Token: Token);
    }


    [SetsRequiredMembers]
    protected ActivityExpenseEntry_Billed
    (
        ActivityExpenseEntry_Billed original
    )
        : base(original)
    {
    }
}
