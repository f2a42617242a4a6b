/*
 * Maps rows of a legacy contact source into Contact_Misc records. Parser reads one row's columns
 * through the DataReaderParserContext, using column-name constants imported statically from
 * CaseAdvantageStrings. ListAsync hands Parser to LegacyParser.ListAsync together with the
 * record's type name, then filters the resulting stream with WhereIdIsValid. The Id comes from the
 * LegacyRecord<long> base.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.CaseAdvantage.Legacy.CaseAdvantageStrings;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record Contact_Misc : LegacyRecord<long>
{
    /// <summary>
    /// Not read from a column: Parser sets every record's Type to ContactType.Miscellaneous.
    /// </summary>
    public required ContactType Type { get; init; }
    public required string FullName { get; init; }
    public required string Address_Line1 { get; init; }
    public required string Address_Line2 { get; init; }
    public required string Address_City { get; init; }
    public required string Address_Region { get; init; }
    public required string Address_PostalCode { get; init; }
    /// <summary>
    /// The three phone slots hold, in order, the source's main telephone, alternate telephone and
    /// cell telephone columns; each slot's Ext and Type come from that same column's extension and
    /// type fields.
    /// </summary>
    public required string Phone1 { get; init; }
    public required string Phone1_Type { get; init; }
    public required string Phone1_Ext { get; init; }
    public required string Phone2 { get; init; }
    public required string Phone2_Type { get; init; }
    public required string Phone2_Ext { get; init; }
    public required string Phone3 { get; init; }
    public required string Phone3_Type { get; init; }
    public required string Phone3_Ext { get; init; }
    public required string Email { get; init; }
    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Keeps the base debugger display and appends FullName to its data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

    /// <summary>
    /// Builds one record per row; Address_Region comes from the state column, Address_PostalCode
    /// from zip, and Updated_At from Context.Modified.
    /// </summary>
    private static Contact_Misc Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(field_id),
        Type = ContactType.Miscellaneous,
        FullName = Context.TryParseString(field_name, true),
        Address_Line1 = Context.TryParseString(field_address1, true),
        Address_Line2 = Context.TryParseString(field_address2, true),
        Address_City = Context.TryParseString(field_city, true),
        Address_Region = Context.TryParseString(field_state, true),
        Address_PostalCode = Context.TryParseString(field_zip, true),
        Email = Context.TryParseString(field_email, true),
        Phone1 = Context.TryParseString(field_telephone, true),
        Phone1_Ext = Context.TryParseString(field_telephone_extension, true),
        Phone1_Type = Context.TryParseString(field_telephone_type, true),
        Phone2 = Context.TryParseString(field_alt_telephone, true),
        Phone2_Ext = Context.TryParseString(field_alt_telephone_extension, true),
        Phone2_Type = Context.TryParseString(field_alt_telephone_type, true),
        Phone3 = Context.TryParseString(field_telephonecell, true),
        Phone3_Ext = Context.TryParseString(field_telephonecell_extension, true),
        Phone3_Type = Context.TryParseString(field_telephonecell_type, true),
        Updated_At = Context.Modified(field_modified)
    };

    /// <summary>
    /// Passes nameof(Contact_Misc) as the name and the token to LegacyParser.ListAsync, then keeps
    /// only records whose Id passes WhereIdIsValid.
    /// </summary>
    public static IAsyncEnumerable<Contact_Misc> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, nameof(Contact_Misc), Token).WhereIdIsValid();
}
