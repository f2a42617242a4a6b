/*
 * Reads the legacy CLDFLT table into CustomFieldDefinition records, one per row, as an
 * asynchronous sequence. ListAsync builds a fixed SELECT and passes it to LegacyParser along with
 * the connection details, the cancellation token and the static Parser. LegacyParser calls Parser
 * on each row it reads. Parser fills each string property by column name, taking most of the names
 * from CustomizableFields.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Every property is required, so any construction must set all eighteen, as Parser does.
/// </summary>
internal record CustomFieldDefinition : LegacyRecord
{
    public required string Contact { get; init; }
    public required string OrigAtty { get; init; }
    public required string ReferredBy { get; init; }
    public required string ClientType { get; init; }
    public required string ClientGroup { get; init; }
    public required string Department { get; init; }
    public required string Location { get; init; }
    public required string Email { get; init; }
    public required string MatterTitle { get; init; }
    public required string Line2 { get; init; }
    public required string Line3 { get; init; }
    public required string Line4 { get; init; }
    public required string Line5 { get; init; }
    public required string RespAtty { get; init; }
    public required string BillingAtty { get; init; }
    public required string MatterType { get; init; }
    public required string MatterGroup { get; init; }
    public required string CLLSav { get; init; }

    /// <summary>
    /// Adds nothing of its own, so the debugger text is whatever the base LegacyRecord builder
    /// produces.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Only CLLSav is looked up by a literal column name. The other seventeen go through
    /// CustomizableFields, so changing a column name there changes which column is read here.
    /// </summary>
    private static CustomFieldDefinition Parser(DataReaderParserContext Context) => new()
    {
        Contact = Context.TryParseString(CustomizableFields.Contact.Column),
        OrigAtty = Context.TryParseString(CustomizableFields.OrigAtty.Column),
        ReferredBy = Context.TryParseString(CustomizableFields.ReferredBy.Column),
        ClientType = Context.TryParseString(CustomizableFields.ClientType.Column),
        ClientGroup = Context.TryParseString(CustomizableFields.ClientGroup.Column),
        Department = Context.TryParseString(CustomizableFields.Department.Column),
        Location = Context.TryParseString(CustomizableFields.Location.Column),
        Email = Context.TryParseString(CustomizableFields.Email.Column),
        MatterTitle = Context.TryParseString(CustomizableFields.MatterTitle.Column),
        Line2 = Context.TryParseString(CustomizableFields.Line2.Column),
        Line3 = Context.TryParseString(CustomizableFields.Line3.Column),
        Line4 = Context.TryParseString(CustomizableFields.Line4.Column),
        Line5 = Context.TryParseString(CustomizableFields.Line5.Column),
        RespAtty = Context.TryParseString(CustomizableFields.RespAtty.Column),
        BillingAtty = Context.TryParseString(CustomizableFields.BillingAtty.Column),
        MatterType = Context.TryParseString(CustomizableFields.MatterType.Column),
        MatterGroup = Context.TryParseString(CustomizableFields.MatterGroup.Column),
        CLLSav = Context.TryParseString("CLLSAV"),
    };

    /// <summary>
    /// Builds the query and delegates the rest, including cancellation through Token, to
    /// LegacyParser.
    /// </summary>
    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Parser looks columns up by name, so this list must include every name it asks for,
        // CLLSAV among them.
        var sql = "SELECT CONTACT, ORIG_ATTY, REFERRED_BY, CLIENTYPE, CLIENGRP, DEPARTMNT, MATLOC, MATEMAIL, MATTER, MATTXT2, MATTXT3, MATTXT4, MATTXT5, RESP_ATTY, BILL_ATTY, MATTYPE, MATGRP, CLLSAV FROM CLDFLT;";

        return LegacyParser
            .ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
