/*
 * Gathers the phase and task codes found across several legacy tables into ActivityTag records
 * keyed by the code itself. ListAsync pairs each of nine queries from Sql with both a phase-code
 * parser and a task-code parser. Each pair is handed to LegacyParser.ListAsync together with the
 * caller's connection string, connection type and token. The eighteen resulting sequences are
 * flattened in a fixed order, de-duplicated, and stripped of tags without a code. Each parser
 * turns one row into a tag whose Id and ReferenceCode hold the same string.
 */
using System.Data;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Dravonix.Legacy;
/// <summary>
/// Keyed by a string id. Both parsers set that id to the same value as ReferenceCode, so every tag
/// built here carries its code twice.
/// </summary>
internal record ActivityTag : LegacyRecord<string>
{
    public required string? ReferenceCode { get; init; }
    /// <summary>
    /// Adds nothing of its own, so the debugger shows only what the base display builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder);

    #region Parsers

    /// <summary>
    /// Reads only the Sql.PhaseCode column of the current row. The result may be null, and a tag is
    /// built anyway; ListAsync's final filter is what discards such tags.
    /// </summary>
    public static ActivityTag Parser_FromPhaseCode(
        DataReaderParserContext Context)
    {
        string? Code = Context.TryParseString(Sql.PhaseCode);
        return new()
        {
            Id = Code,
            ReferenceCode = Code
        };
    }
    /// <summary>
    /// Same shape as Parser_FromPhaseCode but reads Sql.TaskCode. The same query therefore yields
    /// different tags depending on which parser it is paired with.
    /// </summary>
    public static ActivityTag Parser_FromTaskCode(
        DataReaderParserContext Context)
    {
        string? Code = Context.TryParseString(Sql.TaskCode);
        return new()
        {
            Id = Code,
            ReferenceCode = Code
        };
    }

    #endregion

    #region Import


    /// <summary>
    /// SelectMany reads the eighteen sequences one after another in array order, so
    /// ArTransactionAC_H rows come first and TaskBudget_H rows last. Distinct keeps the first
    /// occurrence of each tag, using the record's generated value equality. For example, code X
    /// seen as a phase code in Fee_H and as a task code in TaskBudget_H is emitted once when the
    /// base members also match. The null-or-empty filter runs after Distinct, so it sees at most
    /// one null-coded and one empty-coded tag. An exception from any source ends the whole sequence
    /// at that point.
    /// </summary>
    public static IAsyncEnumerable<ActivityTag> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) => new IAsyncEnumerable<ActivityTag>[]{
            // Invoices
            FromArTransactionPhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromArTransactionTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            // Reimbursements
            FromApReimburseTypePhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromApReimburseTypeTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromApVoucherDisPhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromApVoucherDisTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromBillingCodePhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromBillingCodeTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromExpenseOverridePhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromExpenseOverrideTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            // Recoveries
            FromExpRecoveryPhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromExpRecoveryTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            // Fees
            FromFeePhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromFeeTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromFmMasterTaskDetailPhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromFmMasterTaskDetailTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromTaskBudgetPhaseCodeAsync(
                ConnectionString,
                ConnectionType,Token),
            FromTaskBudgetTaskCodeAsync(
                ConnectionString,
                ConnectionType,Token),
        }
        .ToAsyncEnumerable().SelectMany(i => i)
            .Distinct()
        .Where(
            x => x.Id.IsNotNullOrEmpty()
        );

    /// <summary>
    /// Passes Sql.ArTransactionAC_H with the phase parser. Its task twin below passes the same
    /// query with the task parser, so this query is handed over twice, once per column.
    /// </summary>
    private static IAsyncEnumerable<ActivityTag> FromArTransactionPhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.ArTransactionAC_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromArTransactionTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.ArTransactionAC_H,
        Token);
    /// <summary>
    /// Like every pair below, this takes one query and a parser chosen by the method name's Phase
    /// or Task suffix. Swapping a parser here changes which column feeds the tags.
    /// </summary>
    private static IAsyncEnumerable<ActivityTag> FromApReimburseTypePhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.ApReimburseTypeAC_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromApReimburseTypeTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.ApReimburseTypeAC_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromApVoucherDisPhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.ApVoucherDis_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromApVoucherDisTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.ApVoucherDis_H,
        Token);
    /// <summary>
    /// The method name says BillingCode, but the query passed is Sql.BillingCodeRule_H.
    /// </summary>
    private static IAsyncEnumerable<ActivityTag> FromBillingCodePhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.BillingCodeRule_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromBillingCodeTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.BillingCodeRule_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromExpenseOverridePhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.ExpenseOverride_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromExpenseOverrideTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.ExpenseOverride_H,
        Token);
    /// <summary>
    /// First of the two sources after the reimbursement group. Codes already yielded by earlier
    /// sources are dropped here by Distinct.
    /// </summary>
    private static IAsyncEnumerable<ActivityTag> FromExpRecoveryPhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.ExpRecovery_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromExpRecoveryTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.ExpRecovery_H,
        Token);
    /// <summary>
    /// Sql.Fee_H is shared with FromFeeTaskCodeAsync. Only the parser differs, so the phase and
    /// task columns of one query become separate tag streams.
    /// </summary>
    private static IAsyncEnumerable<ActivityTag> FromFeePhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.Fee_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromFeeTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.Fee_H,
        Token);
    /// <summary>
    /// Reads the phase column of Sql.FmMasterTaskDetail_H. Its tags join the same de-duplicated
    /// stream as every other source.
    /// </summary>
    private static IAsyncEnumerable<ActivityTag> FromFmMasterTaskDetailPhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.FmMasterTaskDetail_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromFmMasterTaskDetailTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.FmMasterTaskDetail_H,
        Token);
    private static IAsyncEnumerable<ActivityTag> FromTaskBudgetPhaseCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromPhaseCode,
        Sql.TaskBudget_H,
        Token);
    /// <summary>
    /// Last entry in ListAsync's array. Codes appearing only here are yielded after every other
    /// source has been read, and codes seen earlier are dropped.
    /// </summary>
    private static IAsyncEnumerable<ActivityTag> FromTaskBudgetTaskCodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser_FromTaskCode,
        Sql.TaskBudget_H,
        Token);
    #endregion

    /// <summary>
    /// Uses nameof, so the printed name is always ActivityTag, for example ActivityTag { ...,
    /// ReferenceCode = X }.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append(nameof(ActivityTag));
        sb.Append(" { ");
        if (PrintMembers(sb)) sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }
    /// <summary>
    /// Always returns true, so ToString adds a space before the closing brace. A null ReferenceCode
    /// prints nothing after the equals sign.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(ReferenceCode));
        builder.Append(" = ");
        builder.Append(ReferenceCode);
        return true;
    }
}
