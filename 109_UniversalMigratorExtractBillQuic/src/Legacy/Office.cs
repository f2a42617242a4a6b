/*
 * Lists office rows from a legacy database as Office records that hold contact details, an address
 * and five custom text fields. ListAsync pairs a query text with the private Parser. It passes
 * both, along with the connection string, connection type and cancellation token, to
 * LegacyParser.ListAsync, which returns the async sequence. The debugger display adds Description
 * to the data part and Email as a postfix after the base record's output.
 */
using UniversalMigrator.Storage;
using LP = System.Threading.CancellationToken;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

using Strings = a.bj;

internal record Office : LegacyBase
{
    public required string Description { get; init; }

    public required string Phone { get; init; }

    public required string Fax { get; init; }

    public required string Email { get; init; }

    public required string Website { get; init; }

    public required string Street_1 { get; init; }

    public required string Street_2 { get; init; }

    public required string City { get; init; }

    public required string Region { get; init; }

    public required string PostalCode { get; init; }

    public required string Country { get; init; }

    /// <summary>
    /// Custom_Ofice_Other1 through 5 are required like every other field here, so any object
    /// initializer must set all of them, as Parser does.
    /// </summary>
    public required string Custom_Ofice_Other1 { get; init; }

    public required string Custom_Ofice_Other2 { get; init; }

    public required string Custom_Ofice_Other3 { get; init; }

    public required string Custom_Ofice_Other4 { get; init; }

    public required string Custom_Ofice_Other5 { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.Add(Email);

    private static Office Parser(DataReaderParserContext Context)
    {
        // Description has no column of its own: it is given the same value as Id, so both hold
        // whatever the id column yields.
        string Id = Context.TryParseString(Strings.ark(), true);
        string Description = Id;
        return new()
        {
            Id = Id,
            Description = Description,
            Phone = Context.TryParseString(Strings.arl(), true),
            Fax = Context.TryParseString(Strings.arm(), true),
            Email = Context.TryParseString(Strings.arn(), true),
            Website = Context.TryParseString(Strings.aro(), true),
            Street_1 = Context.TryParseString(Strings.arp(), true),
            Street_2 = Context.TryParseString(Strings.arq(), true),
            City = Context.TryParseString(Strings.arr(), true),
            Region = Context.TryParseString(Strings.ars(), true),
            PostalCode = Context.TryParseString(Strings.art(), true),
            Country = Context.TryParseString(Strings.aru(), true),
            Custom_Ofice_Other1 = Context.TryParseString(Strings.akz(), true),
            Custom_Ofice_Other2 = Context.TryParseString(Strings.ala(), true),
            Custom_Ofice_Other3 = Context.TryParseString(Strings.alb(), true),
            Custom_Ofice_Other4 = Context.TryParseString(Strings.arv(), true),
            Custom_Ofice_Other5 = Context.TryParseString(Strings.arw(), true),
            Updated_At = Context.Updated_At(Strings.ais()),
        };
    }

    /// <summary>
    /// Token is passed through unchanged, and its default value requests no cancellation.
    /// </summary>
    public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, LP Token = default)
    {
        string Query = Strings.arx();
        return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Office>(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
