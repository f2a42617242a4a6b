/*
 * Extracts expense activity rows from the legacy expense table into ExpenseActivity records.
 * ListAsync builds a SELECT of the expense, activity status, matter, user and audit columns from
 * DataWindowSchema. It streams that query through LegacyParser.ListAsync, with Parser converting
 * the fetched data. Parser reads the same constants, so both lists must change together.
 */
using RecursiveDescent.Parsers.DataWindow;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Records are keyed by a long Id from the expense Id column. They carry the status, matter and
/// user ids, an expense type item id, the date, amount, unit count and description.
/// </summary>
internal record ExpenseActivity
    : AuditRecord<long>
{
    public required ActivityStatus Status { get; init; }

    public required long MatterId { get; init; }

    public required long UserId { get; init; }

    public required long ExpenseTypeGroupItemId { get; init; }

    public required DateTime Date { get; init; }

    public required decimal Amount { get; init; }

    public required decimal Units { get; init; }

    public required string Description { get; init; }

    #region Utilities

    /// <summary>
    /// Shows the status in the Status section and the description in the Data section, on top of
    /// what the base builder already adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base
            .GetDebuggerDisplayBuilder(Builder)
                .Status.Add(Status)
            .Data
            .Add(Description)
            ;

    #endregion

    #region Consumption

    static ExpenseActivity Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(DataWindowSchema.ActivityExpenses.Id),

            Status = ActivityStatuses.Parse(Context.TryParseString(DataWindowSchema.Activity.Status)),

            MatterId = Context.TryParseLong(DataWindowSchema.Matter.Id),

            UserId = Context.TryParseLong(DataWindowSchema.User.Id),

            ExpenseTypeGroupItemId = Context.TryParseLong(DataWindowSchema.ActivityExpenses.ExpenseTypeGroupItemId),

            Date = Context.TryParseDateTime(DataWindowSchema.ActivityExpenses.Date),

            Amount = Context.TryParseDecimal(DataWindowSchema.ActivityExpenses.Amount),

            Units = Context.TryParseDecimal(DataWindowSchema.ActivityExpenses.Units).ZeroIsNull() ?? 1.0M,

            Description = Context.TryParseString(DataWindowSchema.ActivityExpenses.Description)!,

            Created_By_UserId = Context.Created_By(DataWindowSchema.Audit.Created_By),
            Updated_By_UserId = Context.Updated_By(DataWindowSchema.Audit.Updated_By),
            Created_At_Local = Context.Created_At(DataWindowSchema.Audit.Created_At),
            Updated_At_Local = Context.Updated_At(DataWindowSchema.Audit.Updated_At),
        };

    public static IAsyncEnumerable<ExpenseActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The whole expense table is read with no filter. The matter, user and status columns are
        // selected under their Matter, User and Activity schema names, matching what Parser reads.
        string SqlStatement =
            $"SELECT {string.Join(", ", [
                DataWindowSchema.ActivityExpenses.Id,
                DataWindowSchema.Activity.Status,
                DataWindowSchema.Matter.Id,
                DataWindowSchema.User.Id,
                DataWindowSchema.ActivityExpenses.ExpenseTypeGroupItemId,
                DataWindowSchema.ActivityExpenses.Date,
                DataWindowSchema.ActivityExpenses.Amount,
                DataWindowSchema.ActivityExpenses.Units,
                DataWindowSchema.ActivityExpenses.Description,
                DataWindowSchema.Audit.Created_By,
                DataWindowSchema.Audit.Updated_By,
                DataWindowSchema.Audit.Created_At,
                DataWindowSchema.Audit.Updated_At,
            ])} " +
            $"FROM {DataWindowSchema.ActivityExpenses.TableName}";

        return
            LegacyParser
                .ListAsync(
                    ConnectionString,
                    ConnectionType,
                    Parser,
                    SqlStatement,
                    Token
                );
    }
    #endregion
}
