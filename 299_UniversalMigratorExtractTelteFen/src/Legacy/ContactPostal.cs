/*
 * Reads contact postal addresses from the legacy database and turns each row into an immutable
 * ContactPostal record. ListAsync passes a fixed SQL query and the static Parser to
 * LegacyParser.ListAsync, which produces the asynchronous stream. Parser finds each value by a
 * column alias that the query defines, so the query and the parser must change together. The
 * remaining members control how a record appears in the debugger and in ToString, with the address
 * fields printed after whatever the LegacyBase part prints.
 */
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;


/// <summary>
/// Id and the Created/Updated audit values are set in Parser but are not declared here, so they
/// come from LegacyBase. Every property below is required and init-only, so every object
/// initializer must set each of them.
/// </summary>
internal record ContactPostal
    : LegacyBase
    , IEquatable<ContactPostal>
{
    #region For Parsing

    // b.Contact_Id  d.Contact_Kind  e.Contact_Postal_Id  a.Postal_Kind  a.Residence_Yn  a.Mailing_Yn  a.First_Yn
    // a.BeginDate  a.EndDate  a.Address_1  a.Address_2  a.Address_3  a.City  a.Region  a.Zipcode  a.County  a.Country  a.Memo  a.Create_By  a.Create_Date  a.Modify_By  a.Modify_Date

    protected override Type EqualityContract => typeof(ContactPostal);

    /// <summary>
    /// Comes from the table that the query's union matched for the contact, as the literal Client,
    /// Opponent or Person, and is converted by ParseContactKind.
    /// </summary>
    public required ContactKind ContactKind { get; init; }
    public required long? ContactId { get; init; }
    public required string PostalKind { get; init; }
    public required bool IsResidence { get; init; }
    public required bool IsMailing { get; init; }
    public required bool IsPrimary { get; init; }
    public required DateTime? Date_From { get; init; }
    public required DateTime? Date_Till { get; init; }
    public required string? Address_1 { get; init; }
    public required string? Address_2 { get; init; }
    public required string? Address_3 { get; init; }
    public required string? City { get; init; }
    public required string? Region { get; init; }
    public required string? Zip { get; init; }
    public required string? County { get; init; }
    public required string? Country { get; init; }
    public required string? Note { get; init; }


    #endregion

    /// <summary>
    /// Extends the base display with the contact kind. This tells apart records that share an
    /// address Id because one contact has several kinds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.ContactKind);
    }

    /// <summary>
    /// Builds one record from one result row. Values are looked up by alias name, not by position,
    /// so the order here need not match the SELECT list, but renaming an alias there breaks the
    /// lookup here. The ! after PostalKind only silences the nullable warning and does no runtime
    /// check.
    /// </summary>
    static ContactPostal Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("Id"),
            ContactKind = Context.ParseContactKind("ContactKind"),
            ContactId = Context.TryParseLong("ContactId"),
            PostalKind = Context.TryParseString("PostalKind", true)!,
            Date_From = Context.TryParseDateTime("Date_From").OldIsNull(),
            Date_Till = Context.TryParseDateTime("Date_Till").OldIsNull(),
            IsResidence = Context.TryParseBool("IsResidence"),
            IsPrimary = Context.TryParseBool("IsPrimary"),
            IsMailing = Context.TryParseBool("IsMailing"),
            Address_1 = Context.TryParseString("Address_1", true),
            Address_2 = Context.TryParseString("Address_2", true),
            Address_3 = Context.TryParseString("Address_3", true),
            City = Context.TryParseString("City", true),
            Region = Context.TryParseString("Region", true),
            Zip = Context.TryParseString("Zip", true),
            County = Context.TryParseString("County", true),
            Country = Context.TryParseString("Country", true),
            Note = Context.TryParseString("Note", true),
            Created_ById = Context.TryParseLong("Created_ById"),
            Created_At = Context.TryParseDateTime("Created_At").OldIsNull(),
            Updated_ById = Context.TryParseLong("Updated_ById"),
            Updated_At = Context.TryParseDateTime("Updated_At").OldIsNull(),
        };
    }

    public static IAsyncEnumerable<ContactPostal> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The inner join to a union of the client, opponent and person tables gives each contact
        // its kind. A contact in none of those tables yields no rows. A contact that is both
        // Client and Opponent yields each of its addresses twice, as two records with the same Id
        // and different ContactKind.
        const string sql
            = """
            Select
                c.Id as ContactId
                , x.Kind as ContactKind
                , a.Id
                , a.Postal_Kind as PostalKind
                , a.Residence_Yn as IsResidence
                , a.Mailing_Yn as IsMailing
                , a.First_Yn as IsPrimary
                , a.BeginDate as Date_From
                , a.EndDate as Date_Till
                , a.Address_1
                , a.Address_2
                , a.Address_3
                , a.City
                , a.Region
                , a.Zipcode as Zip
                , a.County
                , a.Country
                , a.Memo as Note
                , a.Create_By as Created_ById
                , a.Create_Date as Created_At
                , a.Modify_By as Updated_ById
                , a.Modify_Date as Updated_At
            from
                dbval a
                    Inner Join sa_Contact c on a.Contact_Id = c.Id
                    Inner Join (
                        Select 'Client' as Kind, a.Contact_Id as Id from sa_Client a
                        Union All
                        Select 'Opponent' as Kind, a.Contact_Id as Id from sa_Opponent a
                        Union All
                        Select 'Person' as Kind, a.Contact_Id as Id from sa_Person a
                    ) x on c.Id = x.Id
            """;

        // The cancellation token is passed through unchanged, and so is the connection type.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    /// <summary>
    /// Follows the shape of the compiler-generated record ToString: the type name, the members,
    /// then a closing brace. PrintMembers here returns true in every case, so a space is always
    /// written before the brace.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ContactPostal)).Append(" { ");
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes the base members first and adds the ", " separator only when the base reports that it
    /// wrote something. Null nullable values and null strings print as empty text, so a missing
    /// ContactId gives "ContactId = " with nothing after it.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        /* Strict code to COPY into classes: this code BEGINS here */
        if (base.PrintMembers(builder))
            builder.Append(", ");
        /* This code Ends here. */

        builder.Append("ContactKind = ").Append(this.ContactKind.ToString());
        builder.Append($", ContactId = " + ContactId.ToString());
        builder.Append($", PostalKind = " + PostalKind);
        builder.Append($", IsResidence = " + IsResidence.ToString());
        builder.Append($", IsMailing = " + IsMailing.ToString());
        builder.Append($", IsPrimary = " + IsPrimary.ToString());
        builder.Append($", Date_From = " + Date_From.ToString());
        builder.Append($", Date_Till = " + Date_Till.ToString());
        builder.Append($", Address_1 = " + Address_1);
        builder.Append($", Address_2 = " + Address_2);
        builder.Append($", Address_3 = " + Address_3);
        builder.Append($", City = " + City);
        builder.Append($", Region = " + Region);
        builder.Append($", Zip = " + Zip);
        builder.Append($", County = " + County);
        builder.Append($", Country = " + Country);
        builder.Append($", Note = " + Note);
        return true;
    }
}
