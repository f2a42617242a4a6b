/*
 * Reads contact rows from a legacy TABS3 database and turns each into an immutable Contact record
 * with its postal addresses, phone slots, e-mail addresses and free-text fields. ListAsync builds
 * a fixed SELECT statement and gives it, with the caller's connection string, connection type and
 * the private Parser method, to LegacyParser.ListAsync, which returns the rows as an async stream.
 * Parser maps one row at a time onto the record's init-only properties by column name.
 * GetDebuggerDisplayBuilder shapes how a contact appears in the debugger by building on the base
 * record's display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;

/// <summary>
/// Legacy data contract for the TABS3 Contact collection. Each contact carries four postal
/// addresses (line1..line3, city, state, zip, country), a set of named phone slots, four
/// generic phone slots, three e-mail addresses, a website and a free-form comment.
/// </summary>
internal record Contact : LegacyRecord<long>
{
    /// <summary>Unique contact key.</summary>
    public required string RpKey { get; init; }

    /// <summary>True when the contact is a company / organization.</summary>
    public required bool IsCompany { get; init; }

    /// <summary>Display name of the contact.</summary>
    public required string FullName { get; init; }

    /// <summary>Organization / employer field.</summary>
    public required string Organization { get; init; }

    /// <summary>Primary postal first line.</summary>
    public required string Address0_Line1 { get; init; }
    /// <summary>Primary postal second line.</summary>
    public required string Address0_Line2 { get; init; }
    /// <summary>Primary postal third line.</summary>
    public required string Address0_Line3 { get; init; }
    /// <summary>Primary city.</summary>
    public required string Address0_City { get; init; }
    /// <summary>Primary state.</summary>
    public required string Address0_State { get; init; }
    /// <summary>Primary ZIP / postal code.</summary>
    public required string Address0_Zip { get; init; }
    /// <summary>Primary country.</summary>
    public required string Address0_Country { get; init; }
    /// <summary>Second postal first line.</summary>
    public required string Address1_Line1 { get; init; }
    /// <summary>Second postal second line.</summary>
    public required string Address1_Line2 { get; init; }
    /// <summary>Second postal third line.</summary>
    public required string Address1_Line3 { get; init; }
    /// <summary>Second city.</summary>
    public required string Address1_City { get; init; }
    /// <summary>Second state.</summary>
    public required string Address1_State { get; init; }
    /// <summary>Second ZIP.</summary>
    public required string Address1_Zip { get; init; }
    /// <summary>Second country.</summary>
    public required string Address1_Country { get; init; }
    /// <summary>Third postal first line.</summary>
    public required string Address2_Line1 { get; init; }
    /// <summary>Third postal second line.</summary>
    public required string Address2_Line2 { get; init; }
    /// <summary>Third postal third line.</summary>
    public required string Address2_Line3 { get; init; }
    /// <summary>Third city.</summary>
    public required string Address2_City { get; init; }
    /// <summary>Third state.</summary>
    public required string Address2_State { get; init; }
    /// <summary>Third ZIP.</summary>
    public required string Address2_Zip { get; init; }
    /// <summary>Third country.</summary>
    public required string Address2_Country { get; init; }
    /// <summary>Fourth postal first line.</summary>
    public required string Address3_Line1 { get; init; }
    /// <summary>Fourth postal second line.</summary>
    public required string Address3_Line2 { get; init; }
    /// <summary>Fourth postal third line.</summary>
    public required string Address3_Line3 { get; init; }
    /// <summary>Fourth city.</summary>
    public required string Address3_City { get; init; }
    /// <summary>Fourth state.</summary>
    public required string Address3_State { get; init; }
    /// <summary>Fourth ZIP.</summary>
    public required string Address3_Zip { get; init; }
    /// <summary>Fourth country.</summary>
    public required string Address3_Country { get; init; }

    /// <summary>Work phone first line.</summary>
    public required string PhoneWork1 { get; init; }
    /// <summary>Work fax.</summary>
    public required string PhoneWorkFax { get; init; }
    /// <summary>Work phone second line.</summary>
    public required string PhoneWork2 { get; init; }
    /// <summary>Home phone first line.</summary>
    public required string PhoneHome1 { get; init; }
    /// <summary>Mobile phone.</summary>
    public required string PhoneMobile { get; init; }
    /// <summary>Assistant phone.</summary>
    public required string PhoneAssistant { get; init; }
    /// <summary>Callback phone.</summary>
    public required string PhoneCallback { get; init; }
    /// <summary>Car phone.</summary>
    public required string PhoneCarPhone { get; init; }
    /// <summary>Company phone.</summary>
    public required string PhoneCompany { get; init; }
    /// <summary>Home phone second line.</summary>
    public required string PhoneHome2 { get; init; }
    /// <summary>Home fax.</summary>
    public required string PhoneHomeFax { get; init; }
    /// <summary>ISDN line.</summary>
    public required string PhoneISDN { get; init; }
    /// <summary>"Other" phone.</summary>
    public required string PhoneOther { get; init; }
    /// <summary>"Other" fax.</summary>
    public required string PhoneFaxOther { get; init; }
    /// <summary>Pager number.</summary>
    public required string PhonePager { get; init; }
    /// <summary>Primary phone.</summary>
    public required string PhonePrimary { get; init; }
    /// <summary>Radio line.</summary>
    public required string PhoneRadio { get; init; }
    /// <summary>Telex.</summary>
    public required string PhoneTelex { get; init; }
    /// <summary>TTY / TDD.</summary>
    public required string PhoneTTY { get; init; }
    /// <summary>Generic phone slot 1.</summary>
    public required string Phone1_Value { get; init; }
    /// <summary>Generic phone slot 2.</summary>
    public required string Phone2_Value { get; init; }
    /// <summary>Generic phone slot 3.</summary>
    public required string Phone3_Value { get; init; }
    /// <summary>Generic phone slot 4.</summary>
    public required string Phone4_Value { get; init; }

    /// <summary>Primary e-mail.</summary>
    public required string Email1 { get; init; }
    /// <summary>Secondary e-mail.</summary>
    public required string Email2 { get; init; }
    /// <summary>Tertiary e-mail.</summary>
    public required string Email3 { get; init; }
    /// <summary>Contact website / homepage.</summary>
    public required string Website { get; init; }

    /// <summary>Free-form contact comment.</summary>
    public required string Comment { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder is extended, not replaced: FullName is added to its Data part and Id to
        // its Postfix part. A contact therefore shows its display name with the numeric Id after
        // it, so rows that share a name can still be told apart. Id is not declared in this
        // record; it comes from LegacyRecord<long>.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName)
            .Postfix.Add(Id);
    }

    /// <summary>
    /// Row parser for the Contact collection.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
    {
        // Every property declared on this record is marked required, so this initializer must
        // assign each one or the code will not compile; adding a property means adding a line here
        // as well. Each value is fetched by the column name passed to Context, not by position, so
        // the order of assignments here does not need to follow the SELECT list; PhoneMobile, for
        // example, sits in a different place in each. Only Id and IsCompany are read without
        // AllowNull: true; every text column is requested with AllowNull: true. Parser has no
        // state of its own and builds one new record for each row, so it is called once per row.
        return new()
        {
            Id = Context.TryParseLong("Id"),
            RpKey = Context.TryParseString("RpKey", AllowNull: true),
            IsCompany = Context.TryParseBool("IsCompany"),
            FullName = Context.TryParseString("FullName", AllowNull: true),
            Organization = Context.TryParseString("Organization", AllowNull: true),
            Address0_Line1 = Context.TryParseString("Address0_Line1", AllowNull: true),
            Address0_Line2 = Context.TryParseString("Address0_Line2", AllowNull: true),
            Address0_Line3 = Context.TryParseString("Address0_Line3", AllowNull: true),
            Address0_City = Context.TryParseString("Address0_City", AllowNull: true),
            Address0_State = Context.TryParseString("Address0_State", AllowNull: true),
            Address0_Zip = Context.TryParseString("Address0_Zip", AllowNull: true),
            Address0_Country = Context.TryParseString("Address0_Country", AllowNull: true),
            Address1_Line1 = Context.TryParseString("Address1_Line1", AllowNull: true),
            Address1_Line2 = Context.TryParseString("Address1_Line2", AllowNull: true),
            Address1_Line3 = Context.TryParseString("Address1_Line3", AllowNull: true),
            Address1_City = Context.TryParseString("Address1_City", AllowNull: true),
            Address1_State = Context.TryParseString("Address1_State", AllowNull: true),
            Address1_Zip = Context.TryParseString("Address1_Zip", AllowNull: true),
            Address1_Country = Context.TryParseString("Address1_Country", AllowNull: true),
            Address2_Line1 = Context.TryParseString("Address2_Line1", AllowNull: true),
            Address2_Line2 = Context.TryParseString("Address2_Line2", AllowNull: true),
            Address2_Line3 = Context.TryParseString("Address2_Line3", AllowNull: true),
            Address2_City = Context.TryParseString("Address2_City", AllowNull: true),
            Address2_State = Context.TryParseString("Address2_State", AllowNull: true),
            Address2_Zip = Context.TryParseString("Address2_Zip", AllowNull: true),
            Address2_Country = Context.TryParseString("Address2_Country", AllowNull: true),
            Address3_Line1 = Context.TryParseString("Address3_Line1", AllowNull: true),
            Address3_Line2 = Context.TryParseString("Address3_Line2", AllowNull: true),
            Address3_Line3 = Context.TryParseString("Address3_Line3", AllowNull: true),
            Address3_City = Context.TryParseString("Address3_City", AllowNull: true),
            Address3_State = Context.TryParseString("Address3_State", AllowNull: true),
            Address3_Zip = Context.TryParseString("Address3_Zip", AllowNull: true),
            Address3_Country = Context.TryParseString("Address3_Country", AllowNull: true),
            PhoneWork1 = Context.TryParseString("PhoneWork1", AllowNull: true),
            PhoneAssistant = Context.TryParseString("PhoneAssistant", AllowNull: true),
            PhoneWork2 = Context.TryParseString("PhoneWork2", AllowNull: true),
            PhoneCallback = Context.TryParseString("PhoneCallback", AllowNull: true),
            PhoneCarPhone = Context.TryParseString("PhoneCarPhone", AllowNull: true),
            PhoneCompany = Context.TryParseString("PhoneCompany", AllowNull: true),
            PhoneHome2 = Context.TryParseString("PhoneHome2", AllowNull: true),
            PhoneHomeFax = Context.TryParseString("PhoneHomeFax", AllowNull: true),
            PhoneISDN = Context.TryParseString("PhoneISDN", AllowNull: true),
            PhoneOther = Context.TryParseString("PhoneOther", AllowNull: true),
            PhoneFaxOther = Context.TryParseString("PhoneFaxOther", AllowNull: true),
            PhonePager = Context.TryParseString("PhonePager", AllowNull: true),
            PhonePrimary = Context.TryParseString("PhonePrimary", AllowNull: true),
            PhoneRadio = Context.TryParseString("PhoneRadio", AllowNull: true),
            PhoneTelex = Context.TryParseString("PhoneTelex", AllowNull: true),
            PhoneTTY = Context.TryParseString("PhoneTTY", AllowNull: true),
            PhoneWorkFax = Context.TryParseString("PhoneWorkFax", AllowNull: true),
            PhoneHome1 = Context.TryParseString("PhoneHome1", AllowNull: true),
            PhoneMobile = Context.TryParseString("PhoneMobile", AllowNull: true),
            Phone1_Value = Context.TryParseString("Phone1_Value", AllowNull: true),
            Phone2_Value = Context.TryParseString("Phone2_Value", AllowNull: true),
            Phone3_Value = Context.TryParseString("Phone3_Value", AllowNull: true),
            Phone4_Value = Context.TryParseString("Phone4_Value", AllowNull: true),
            Email1 = Context.TryParseString("Email1", AllowNull: true),
            Email2 = Context.TryParseString("Email2", AllowNull: true),
            Email3 = Context.TryParseString("Email3", AllowNull: true),
            Website = Context.TryParseString("Website", AllowNull: true),
            Comment = Context.TryParseString("Comment", AllowNull: true),
        };
    }

    /// <summary>
    /// Stream every Contact row.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The raw string literal keeps the long column list on one line without escaping. Square
        // brackets quote identifiers in SQL Server syntax, which lets Key be used as a column name
        // even though KEY is a reserved word. The query has no WHERE or ORDER BY, so it selects
        // every row in the table in whatever order the database returns them, and callers should
        // not rely on any ordering. Parser reads each value by the name it passes to Context, so
        // renaming a column in this list means changing the matching name in Parser as well.
        var sql = """SELECT [Key], IsCompany, FullName, Organization, [Email1], [Address0_Line1], [Address0_Line2], [Address0_Line3], [Address0_City], [Address0_State], [Address0_Zip], [Address0_Country], [Address1_Line1], [Address1_Line2], [Address1_Line3], [Address1_City], [Address1_State], [Address1_Zip], [Address1_Country], [Address2_Line1], [Address2_Line2], [Address2_Line3], [Address2_City], [Address2_State], [Address2_Zip], [Address2_Country], [Address3_Line1], [Address3_Line2], [Address3_Line3], [Address3_City], [Address3_State], [Address3_Zip], [Address3_Country], [PhoneWork1], [PhoneAssistant], [PhoneWork2], [PhoneCallback], [PhoneCarPhone], [PhoneCompany], [PhoneHome2], [PhoneHomeFax], [PhoneISDN], [PhoneMobile], [PhoneOther], [PhoneFaxOther], [PhonePager], [PhonePrimary], [PhoneRadio], [PhoneTelex], [PhoneTTY], [PhoneWorkFax], [PhoneHome1], [Phone1_Value], [Phone2_Value], [Phone3_Value], [Phone4_Value], [Email2], [Email3]""";

        // ListAsync is not itself an async method and does not await anything. It returns the
        // IAsyncEnumerable that LegacyParser.ListAsync produces, passing Parser as the function
        // that maps each row and handing on the caller's token. The connection string and
        // DatabaseConnectionType come from the caller unchanged, so this record does not choose
        // which database or provider is used.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
