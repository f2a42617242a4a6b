/*
 * Reads contact rows from a legacy database and turns each into an immutable Contact record.
 * ListAsync passes a table name and the private Parser delegate to LegacyParser.ListAsync, which
 * calls Parser with a DataReaderParserContext for each row. Parser fills every property through
 * the context's TryParse helpers. GetDebuggerDisplayBuilder adds the contact's name and reference
 * code to the base debugger display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Galvinor.Legacy;
#pragma warning disable
/// <summary>
/// The string type argument to LegacyRecord matches Id, which Parser fills through TryParseString.
/// </summary>
internal record Contact : LegacyRecord<string>
{
    #region Properties

    /// <summary>
    /// Every property is required and init-only, so a Contact can only be built by setting all of
    /// them at creation, and adding a property means adding it to Parser's initializer too.
    /// </summary>
    public required string ReferenceCode { get; init; }
    public required string FullName { get; init; }
    public required string Email { get; init; }
    public required string Phone_Home { get; init; }
    public required string Phone_Work { get; init; }
    public required string Phone_Cell { get; init; }
    public required string Phone_Fax { get; init; }
    public required string AttentionTo { get; init; }
    public required string Street_1 { get; init; }
    public required string Street_2 { get; init; }
    public required string Street_3 { get; init; }
    public required string Street_4 { get; init; }
    public required string Note_2 { get; init; }
    public required string Note_1 { get; init; }
    public required string ClientReferenceCode { get; init; }
    public required string MatterReferenceCode { get; init; }
    public required string Custom_Contact_Type { get; init; }
    /// <summary>
    /// These flags are non-nullable bools, unlike the nullable dates and amount below, so they
    /// always hold a value.
    /// </summary>
    public required bool Custom_Contact_IsFlagged { get; init; }
    public required bool IsActive { get; init; }
    public required DateOnly? Date_Created_At { get; init; }
    public required DateOnly? Custom_Contact_DateOfBirth { get; init; }
    public required decimal? Custom_Contact_Amount { get; init; }

    #endregion
    #region Methods

    /// <summary>
    /// Appends FullName and then ReferenceCode after whatever the base builder adds, so they appear
    /// in that order.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder
        (DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
            Data.Add(FullName).
            Data.Add(ReferenceCode);

    /// <summary>
    /// Builds one Contact per row. The date fields pass through OldIsNull and the amount through
    /// DefaultIsNull before they are stored in their nullable properties.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseString(a.ba.afm(), true),
            IsActive = Context.TryParseBool(a.ba.aig()),
            Date_Created_At = Context.TryParseDateOnly(a.ba.aih()).OldIsNull(),
            ReferenceCode = Context.TryParseString(a.ba.ahr(), true),
            FullName = Context.TryParseString(a.ba.aii(), true),
            Phone_Home = Context.TryParseString(a.ba.alw(), true),
            Phone_Fax = Context.TryParseString(a.ba.alx(), true),
            Phone_Work = Context.TryParseString(a.ba.aim(), true),
            Phone_Cell = Context.TryParseString(a.ba.aik(), true),
            Email = Context.TryParseString(a.ba.aly(), true),
            AttentionTo = Context.TryParseString(a.ba.aiv(), true),
            Street_1 = Context.TryParseString(a.ba.alz(), true),
            Street_2 = Context.TryParseString(a.ba.ama(), true),
            Street_3 = Context.TryParseString(a.ba.aiq(), true),
            Street_4 = Context.TryParseString(a.ba.amb(), true),
            ClientReferenceCode = Context.TryParseString(a.ba.zk(), true),
            MatterReferenceCode = Context.TryParseString(a.ba.zl(), true),
            Note_1 = Context.TryParseString(a.ba.amc(), true),
            Note_2 = Context.TryParseString(a.ba.amd(), true),
            Custom_Contact_Type = Context.TryParseString(a.ba.zd(), true),
            Custom_Contact_IsFlagged = Context.TryParseBool(a.ba.ame()),
            Custom_Contact_Amount = Context.TryParseDecimal(a.ba.amf()).
                DefaultIsNull(),
            Custom_Contact_DateOfBirth = Context.TryParseDateOnly(a.ba.vn()).OldIsNull(),
        };
    /// <summary>
    /// Returns the sequence from LegacyParser.ListAsync directly. The default Token means no
    /// cancellation unless the caller passes one.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync
        (string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var tableName = a.ba.amg();
        return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, tableName, Token);
    }

    #endregion
}
