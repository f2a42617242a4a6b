/*
 * Reads rows from three legacy tables, SpecialDamages, To_Do and To_Do_Employees, into immutable
 * audit records, and maps activity status text onto the ActivityStatus enum. Each record type has
 * a private static Parser that reads one row by column name, and a public ListAsync that hands
 * LegacyParser.ListAsync the connection settings, that Parser and a fixed SELECT. The audit fields
 * (creator, updater and the two timestamps) are filled through the same four context helpers in
 * every parser. The only link between the SQL and the parser is the column names, so a column
 * renamed in one place must be renamed in the other.
 */
using UniversalMigrator.Domain;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Domain.Accounting;
using UniversalMigrator.Storage.Domain.Documents;
using UniversalMigrator.Storage.Domain.Scheduling;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

#pragma warning disable S110
/// <summary>
/// One row of SpecialDamages; the record key comes from SpecialItem_Id rather than a column called
/// Id.
/// </summary>
internal record SpeicalDamagesObject : AuditRecord<long>
{
    /// <summary>
    /// Nullable, unlike TaskEntry.MatterId, because the parsed value is passed through
    /// DefaultIsNull.
    /// </summary>
    public required long? Matter_Id { get; init; }

    public required DateTime? Date_Service_Begin { get; init; }

    public required DateTime? Date_Service_End { get; init; }

    public required DateTime? Date_Sent { get; init; }

    public required DateTime? Date_Due { get; init; }

    public required decimal? Total_Amount { get; init; }

    public required long? Party_Id { get; init; }

    public required long? Provider_Id { get; init; }

    public required long? Special_Type_Id { get; init; }

    /// <summary>
    /// The three flags are read by TryParseBoolYN from the *_Ind columns, so unlike the id and
    /// amount fields they are not nullable.
    /// </summary>
    public required bool IsIndividual { get; init; }

    public required bool IsBill { get; init; }

    public required bool IsAppliedToDeductable { get; init; }

    public required string? Comments { get; init; }

    public required string? Account_Number { get; init; }

    /// <summary>
    /// Appends Matter_Id, labelled by name, after the base display so the debugger shows which
    /// matter a row belongs to.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(
            Matter_Id, "Matter_Id");

    /// <summary>
    /// Property names and column names differ in places, for example Special_Type_Id is read from
    /// SpecialType_Id and IsBill from Is_This_Bill_Ind. Each date goes through OldIsNull and each
    /// id or amount through DefaultIsNull before it is stored.
    /// </summary>
    static SpeicalDamagesObject Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("SpecialItem_Id"),
        Matter_Id = Context.TryParseLong("Matter_Id").DefaultIsNull(),

        Date_Service_Begin = Context.TryParseDateTime(
            "Date_Service_Begin").OldIsNull(),

        Date_Service_End = Context.TryParseDateTime(
            "Date_Service_End").OldIsNull(),

        Date_Sent = Context.TryParseDateTime("Date_Sent").OldIsNull(),
        Date_Due = Context.TryParseDateTime("Date_Due").OldIsNull(),

        Total_Amount = Context.TryParseDecimal(
            "Total_Amount").DefaultIsNull(),

        Party_Id = Context.TryParseLong("Party_Id").DefaultIsNull(),
        Provider_Id = Context.TryParseLong("Provider_Id").DefaultIsNull(),

        Special_Type_Id = Context.TryParseLong(
            "SpecialType_Id").DefaultIsNull(),

        IsIndividual = Context.TryParseBoolYN("Indiv_Ind"),
        IsBill = Context.TryParseBoolYN("Is_This_Bill_Ind"),

        IsAppliedToDeductable = Context.TryParseBoolYN(
            "Apply_To_Deductable_Ind"),

        Comments = Context.TryParseString("Comments"),
        Account_Number = Context.TryParseString("Account_Number"),
        Created_By_UserId = Context.Created_By("Created_By"),
        Updated_By_UserId = Context.Updated_By("Updated_By"),
        Created_At_Local = Context.Created_At("Created_At"),
        Updated_At_Local = Context.Updated_At("Updated_At")
    };

    /// <summary>
    /// The SELECT must list every column that Parser reads by name, including the four audit
    /// columns.
    /// </summary>
    public static IAsyncEnumerable<SpeicalDamagesObject> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType,
            Parser, """
            SELECT SpecialItem_Id
            ,  Matter_Id
            ,  Date_Service_Begin
            ,  Date_Service_End
            ,  Date_Sent
            ,  Date_Due
            ,  Total_Amount
            ,  Party_Id
            ,  Provider_Id
            ,  SpecialType_Id
            ,  Indiv_Ind
            ,  Is_This_Bill_Ind
            ,  Apply_To_Deductable_Ind
            ,  Comments
            ,  Account_Number
            ,  Created_By
            ,  Updated_By
            ,  Created_At
            ,  Updated_At
            FROM SpecialDamages
            """, Token);
}

/// <summary>
/// One row of To_Do, keyed by To_Do_Sk.
/// </summary>
internal record TaskEntry : AuditRecord<long>
{
    /// <summary>
    /// Non-nullable and read without DefaultIsNull, so the parsed value is stored exactly as
    /// TryParseLong returns it.
    /// </summary>
    public required long MatterId { get; init; }

    public required string? Subject { get; init; }

    public required string? Description { get; init; }

    public required DateTime? Due_At { get; init; }

    public required DateTime? Reminder_At { get; init; }

    public required DateTime? Completed_At { get; init; }

    /// <summary>
    /// Shows the subject as the record's data in the debugger view.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// The *_DtTm columns become the Due_At, Reminder_At and Completed_At properties, each passed
    /// through OldIsNull.
    /// </summary>
    static TaskEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("To_Do_Sk"),
        MatterId = Context.TryParseLong("Matter_Id"),
        Subject = Context.TryParseString("Subject"),
        Description = Context.TryParseString("Description"),
        Due_At = Context.TryParseDateTime("Due_DtTm").OldIsNull(),
        Reminder_At = Context.TryParseDateTime("Reminder_DtTm").OldIsNull(),
        Completed_At = Context.TryParseDateTime("Completed_DtTm").OldIsNull(),
        Created_By_UserId = Context.Created_By("Created_By"),
        Updated_By_UserId = Context.Updated_By("Updated_By"),
        Created_At_Local = Context.Created_At("Created_At"),
        Updated_At_Local = Context.Updated_At("Updated_At")
    };

    /// <summary>
    /// The SELECT has two correlated subqueries, each taking the first
    /// Dropdown_Detail.Display_Value whose Dropdown_Detail_Sk equals the row's type or status key,
    /// and both aliased 'Display_Value'.
    /// </summary>
    public static IAsyncEnumerable<TaskEntry> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType,
            Parser, """
            SELECT To_Do_Sk
            ,  Matter_Id

            ,  (
            SELECT TOP(1)
               Display_Value
            FROM Dropdown_Detail
            WHERE Dropdown_Detail_Sk = ToDo_Type_Sk
            )  'Display_Value'

            ,  Subject
            ,  Description

            ,  (
            SELECT TOP(1)
               Display_Value
            FROM Dropdown_Detail
            WHERE Dropdown_Detail_Sk = To_Do_Status_Sk
            )  'Display_Value'

            ,  Due_DtTm
            ,  Reminder_DtTm
            ,  Completed_DtTm
            ,  To_Do_Priority_Sk
            , Created_By
            ,  Updated_By
            ,  Created_At
            ,  Updated_At
            FROM To_Do
            """, Token);
}

/// <summary>
/// One row of To_Do_Employees, linking a To_Do_Sk to an Employee_Sk under its own key
/// To_Do_Employees_Sk.
/// </summary>
internal record TaskEntryAssignedToUser : AuditRecord<long>
{
    public required long To_Do_Sk { get; init; }

    public required long Employee_Sk { get; init; }

    /// <summary>
    /// Adds nothing to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    static TaskEntryAssignedToUser Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("To_Do_Employees_Sk"),
        To_Do_Sk = Context.TryParseLong("To_Do_Sk"),
        Employee_Sk = Context.TryParseLong("Employee_Sk"),
        Created_By_UserId = Context.Created_By("Created_By"),
        Updated_By_UserId = Context.Updated_By("Updated_By"),
        Created_At_Local = Context.Created_At("Created_At"),
        Updated_At_Local = Context.Updated_At("Updated_At")
    };

    /// <summary>
    /// Returns link rows only; matching them to TaskEntry records by To_Do_Sk is left to the
    /// caller.
    /// </summary>
    public static IAsyncEnumerable<TaskEntryAssignedToUser> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType,
            Parser, """
            SELECT To_Do_Employees_Sk
            ,  To_Do_Sk
            ,  Employee_Sk
            ,  Created_By
            ,  Updated_By
            ,  Created_At
            ,  Updated_At
            FROM To_Do_Employees
            """, Token);
}

/// <summary>
/// Turns free-text legacy status values into ActivityStatus.
/// </summary>
static class ActivityStatuses
{
    /// <summary>
    /// The match ignores case because the input is upper-cased with the invariant culture first, so
    /// "wip" or "Wip" gives WIP. Null input makes the switch value null, which matches no string,
    /// so it gives Unknown, as does any other text, such as "On Prebill" written with a space.
    /// </summary>
    public static ActivityStatus Parse(string? Input) => Input?.ToUpperInvariant() switch
    {
        "BILLED" => ActivityStatus.Billed,
        "DELETED" => ActivityStatus.Deleted,
        "PENDING" => ActivityStatus.Pending,
        "ONPREBILL" => ActivityStatus.OnPrebill,
        "WIP" => ActivityStatus.WIP,
        "RELEASED" => ActivityStatus.Released,
        _ => ActivityStatus.Unknown
    };
}
#pragma warning restore S110
