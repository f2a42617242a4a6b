/*
 * Models one other-attorney row from the TrialWorks legacy database as an immutable record and
 * loads those rows. ListAsync passes the connection details, the static Parser and the
 * Sql.OtherAttorneys query to LegacyParser.ListAsync. That call yields one record per row, each
 * built by Parser from a DataReaderParserContext. The Id key comes from the LegacyRecord<long>
 * base.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

[Source<TrialWorksSourceDefinition, Persons>]
internal record Contact_OtherAtty : LegacyRecord<long>
{
    /// <summary>
    /// MatterId and ContactId_Contacts point at other legacy records. The parser runs both through
    /// ZeroIsNull, whereas Id is read without it.
    /// </summary>
    public required long? MatterId { get; init; }
    public required long? ContactId_Contacts { get; init; }
    public required string? FullName { get; init; }
    public required string? Work_Company { get; init; }
    public required string? Custom_BarNumber { get; init; }
    public required string? Custom_Gender { get; init; }
    public required string? Address_Lines { get; init; }
    public required string? Address_City { get; init; }
    public required string? Address_Region { get; init; }
    public required string? Address_PostalCode { get; init; }
    public required string? Address_County { get; init; }
    public required string? Phone_Work { get; init; }
    public required string? Phone_Fax { get; init; }
    public required string? Email_Work { get; init; }
    public required string? Email_Service { get; init; }

    /// <summary>
    /// Keeps whatever the base debugger display builds and adds FullName to its Data part, so each
    /// row shows the attorney's name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(FullName);

    /// <summary>
    /// Every property is read from the column named by nameof, so renaming a property changes which
    /// column the query must supply. Custom_Gender is read last here, but by name like the others.
    /// </summary>
    private static Contact_OtherAtty Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        MatterId = Context.TryParseLong(nameof(MatterId)).ZeroIsNull(),
        ContactId_Contacts = Context.TryParseLong(nameof(ContactId_Contacts)).ZeroIsNull(),
        FullName = Context.TryParseString(nameof(FullName)),
        Work_Company = Context.TryParseString(nameof(Work_Company)),
        Custom_BarNumber = Context.TryParseString(nameof(Custom_BarNumber)),
        Address_Lines = Context.TryParseString(nameof(Address_Lines)), 
        Address_City = Context.TryParseString(nameof(Address_City)), 
        Address_Region = Context.TryParseString(nameof(Address_Region)), 
        Address_PostalCode = Context.TryParseString(nameof(Address_PostalCode)), 
        Address_County = Context.TryParseString(nameof(Address_County)), 
        Phone_Work = Context.TryParseString(nameof(Phone_Work)), 
        Phone_Fax = Context.TryParseString(nameof(Phone_Fax)), 
        Email_Work = Context.TryParseString(nameof(Email_Work)), 
        Email_Service = Context.TryParseString(nameof(Email_Service)), 
        Custom_Gender = Context.TryParseString(nameof(Custom_Gender)), 
    };

    /// <summary>
    /// The static new hides the ListAsync inherited from the base record, so calling it on this
    /// type runs the other-attorneys query and passes the token through to LegacyParser.
    /// </summary>
    public static new IAsyncEnumerable<Contact_OtherAtty> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.OtherAttorneys, Token);
}
