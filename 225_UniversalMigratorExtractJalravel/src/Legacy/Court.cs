using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Represents a record from the `tblCourts` table, which stores the jurisdiction of the matter.
/// </summary>
internal record Court : LegacyRecord<long>
{
    /// <summary>
    /// Gets the full name of the court, which can be their full name.
    /// </summary>
    required public string FullName { get; init; }

    /// <summary>
    /// Gets the category of the court, which give more detail.
    /// </summary>
    required public string Category { get; init; }

    #region Address

    /// <summary>
    /// Gets the address field one of the court.
    /// </summary>
    required public string Address1 { get; init; }

    /// <summary>
    /// Gets the address field two of the court.
    /// </summary>
    required public string Address2 { get; init; }

    /// <summary>
    /// Gets the address field three of the court.
    /// </summary>
    required public string Address3 { get; init; }

    /// <summary>
    /// Gets the address field four of the court.
    /// </summary>
    required public string Address4 { get; init; }

    /// <summary>
    /// Gets the address field five of the court.
    /// </summary>
    required public string Address5 { get; init; }

    /// <summary>
    /// Gets the email address of the court.
    /// </summary>
    required public string EmailAddress { get; init; }

    /// <summary>
    /// Gets the phone number of the court.
    /// </summary>
    required public string PhoneNumber { get; init; }

    /// <summary>
    /// Gets the fax number of the court.
    /// </summary>
    required public string FaxNumber { get; init; }

    #endregion

    /// <summary>
    /// Shows the court name after the base display text, so a court can be told apart in the
    /// debugger without opening the record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(FullName);

    /// <summary>
    /// Builds one Court from the current row. The five address lines all read the same column key,
    /// so Address1 to Address5 always hold the same value; keep that in mind before mapping them to
    /// separate target fields.
    /// </summary>
    private static Court Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(a.ch.amt()),
        FullName = Context.TryParseString(a.ch.aou(), true),
        Category = Context.TryParseString(a.ch.avq(), true),
        Address1 = Context.TryParseString(a.ch.avr(), true),
        Address2 = Context.TryParseString(a.ch.avr(), true),
        Address3 = Context.TryParseString(a.ch.avr(), true),
        Address4 = Context.TryParseString(a.ch.avr(), true),
        Address5 = Context.TryParseString(a.ch.avr(), true),
        EmailAddress = Context.TryParseString(a.ch.apy(), true),
        PhoneNumber = Context.TryParseString(a.ch.avs(), true),
        FaxNumber = Context.TryParseString(a.ch.avt(), true),
    };

    /// <summary>
    /// Streams every row of tblCourts as a Court record; rows are read lazily, so nothing is
    /// queried until the sequence is enumerated, and the token can stop it part way.
    /// </summary>
    public static IAsyncEnumerable<Court> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Selects every column, so the parser picks fields by key and extra columns in the table
        // are ignored.
        var query = """
        select *
        from tblCourts
        """;
        // The parser delegate runs once per row as the stream is enumerated.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
