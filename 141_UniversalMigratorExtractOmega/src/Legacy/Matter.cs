/*
 * Reads every row of the legacy Matter table and maps each one into an immutable Matter record.
 * ListAsync hands a fixed query and a local parser to LegacyParser.ListAsync, and returns the
 * async sequence that call produces. The parser reads each column by its legacy name from the
 * DataReaderParserContext, so renaming a property does not change which column feeds it. The
 * debugger display adds the matter's reference code, subject and description to whatever the base
 * record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// legacy data class matters
/// </summary>
internal record Matter : LegacyRecord<string>
{
    /// <value>type of law</value>
    public required string TypeOfLaw { get; init; }

    /// <value>type of matter</value>
    public required string MatterType { get; init; }

    /// <value>fixed matter id</value>
    public required long Fixed_Matter_Id { get; init; }

    /// <value>reference code</value>
    public required string ReferenceCode { get; init; }

    /// <value>subject</value>
    public required string Subject { get; init; }

    /// <value>description</value>
    public required string Description { get; init; }

    /// <value>client id</value>
    public required long? ClientId { get; init; }

    /// <summary>
    /// Identifier of the attorney that should be receiving billing activity on a matter
    /// </summary>
    /// <value>billing attorney id</value>
    public required long? BillingAttorney_Id { get; init; }

    /// <value>originating attorney id</value>
    public required long? OriginatingAttorney_Id { get; init; }

    /// <value>responsible attorney id</value>
    public required long? ResponsibleAttorney_Id { get; init; }

    /// <value>billing comment 1</value>
    public required string? Billing_Comment_1 { get; init; }

    /// <value>billing comment 2</value>
    public required string? Billing_Comment_2 { get; init; }

    /// <value>billing comment 3</value>
    public required string? Billing_Comment_3 { get; init; }

    /// <value>billing comment 4</value>
    public required string? Billing_Comment_4 { get; init; }

    /// <value>billing comment 5</value>
    public required string? Billing_Comment_5 { get; init; }

    /// <value>billing comment 6</value>
    public required string? Billing_Comment_6 { get; init; }

    /// <value>note 1</value>
    public required string? Note_1 { get; init; }

    /// <value>note 2</value>
    public required string? Note_2 { get; init; }

    /// <value>note 3</value>
    public required string? Note_3 { get; init; }

    /// <value>note 4</value>
    public required string? Note_4 { get; init; }

    /// <value>created by id</value>
    public required string? Created_ById { get; init; }

    /// <value>updated by id</value>
    public required string? Updated_ById { get; init; }

    /// <value>date opened</value>
    public required DateOnly? Date_Opened { get; init; }

    /// <value>date re opened</value>
    public required DateOnly? Date_ReOpened { get; init; }

    /// <value>date closed</value>
    public required DateOnly? Date_Closed { get; init; }

    /// <value>created at</value>
    public required DateTime? Created_At { get; init; }

    /// <value>updated at</value>
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// Builds the debugger text for a matter by running the base builder first and then adding
    /// three identifying text fields to its data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base call returns the same builder chain, so the reference code, subject and
        // description are added only after the base entries have been written.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add([
            ReferenceCode,
            Subject,
            Description
        ]);
    }

    /// <summary>
    /// Produces one Matter per row that the query returns. Token is passed through to LegacyParser
    /// unchanged, and the default value means no cancellation.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // This is a static local function, so it captures no state and depends only on the current
        // row in Context. Several properties are read from columns with different names, for
        // example Matter_Type1 into TypeOfLaw, Billing_Attny_Id into BillingAttorney_Id and
        // Notes_Line_1 into Note_1.
        static Matter Parser(DataReaderParserContext Context)
        {
            // Matter_Id is read once and used twice: as the record Id and as ReferenceCode.
            // ReferenceCode falls back to an empty string, so a null Matter_Id gives Id null and
            // ReferenceCode "".
            var tmp = Context.TryParseString("Matter_Id");
            // Created_At and Updated_At are each built from a pair of columns, a date column and a
            // time column, in a single TryParseDateTime call. The opened, reopened and closed
            // dates are read as date-only values.
            return new Matter {
                Id = tmp,
                TypeOfLaw = Context.TryParseString("Matter_Type1"),
                MatterType = Context.TryParseString("Matter_Type_Id"),
                ReferenceCode = tmp ?? string.Empty,
                Fixed_Matter_Id = Context.TryParseLong("Fixed_Matter_Id"),
                ClientId = Context.TryParseLong("Client_Id"),
                Date_Opened = Context.TryParseDateOnly("Date_Opened").OldIsNull(),
                Date_ReOpened = Context.TryParseDateOnly("Date_ReOpened").OldIsNull(),
                Date_Closed = Context.TryParseDateOnly("Date_Closed").OldIsNull(),
                Subject = Context.TryParseString("Subject"),
                Description = Context.TryParseString("Description"),
                BillingAttorney_Id = Context.TryParseLong("Billing_Attny_Id"),
                OriginatingAttorney_Id = Context.TryParseLong("Orig_Attny_Id"),
                ResponsibleAttorney_Id = Context.TryParseLong("Resp_Attny_Id"),
                Note_1 = Context.TryParseString("Notes_Line_1"),
                Note_2 = Context.TryParseString("Notes_Line_2"),
                Note_3 = Context.TryParseString("Notes_Line_3"),
                Note_4 = Context.TryParseString("Notes_Line_4"),
                Billing_Comment_1 = Context.TryParseString("Billing_Comments_Line_1"),
                Billing_Comment_2 = Context.TryParseString("Billing_Comments_Line_2"),
                Billing_Comment_3 = Context.TryParseString("Billing_Comments_Line_3"),
                Billing_Comment_4 = Context.TryParseString("Billing_Comments_Line_4"),
                Billing_Comment_5 = Context.TryParseString("Billing_Comments_Line_5"),
                Billing_Comment_6 = Context.TryParseString("Billing_Comments_Line_6"),
                Created_At = Context.TryParseDateTime("Created_Date", "Created_Time").OldIsNull(),
                Created_ById = Context.TryParseString("Created_By"),
                Updated_At = Context.TryParseDateTime("Last_Update_Date", "Last_Update_Time").OldIsNull(),
                Updated_ById = Context.TryParseString("Last_Update_By"),
            };
        }

        // The query selects all columns, and the parser reads only the ones it names.
        // MatterLocation runs the same query on the same table.
        const string query = "SELECT * FROM Matter";

        var enumerator = LegacyParser.ListAsync<Matter>(
            ConnectionString,
            ConnectionType,
            Parser,
            query,
            Token);

        return enumerator;
    }
}
