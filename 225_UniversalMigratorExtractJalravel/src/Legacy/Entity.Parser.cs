/*
 * Turns each row of the legacy entity query into an immutable Entity record and offers a listing
 * of the whole table. ListAsync takes the unfiltered base select from Entity_ and passes it, with
 * the static Parser as the row mapper, to LegacyParser.ListAsync. Parser reads every column by the
 * name constants on Entity_ through the DataReaderParserContext it is given.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal partial record Entity
{
    /// <summary>
    /// Builds one Entity from the current row. The group ids and the two dates go through the
    /// helpers ZeroOrLessIsNull and OldIsNull. The flag Death_IsDeceased is read with
    /// TryParseBoolYN, which is a different reader from the one EntityContext uses for its flag.
    /// </summary>
    private static Entity Parser(DataReaderParserContext context)
    {
        // Kind is resolved from the raw Kind string with EntityKinds.Parse before the record is
        // built. It is the only column here that goes through a separate type parser.
        EntityKind kind= EntityKinds.Parse(context.TryParseString(Entity_.Kind));
        // Every property of Entity is declared required. A property added to the record will not
        // compile until it is also assigned in this initializer.
        return new Entity
        {
            Id = context.Id(Entity_.ID),
            LinkId = context.LinkId(Entity_.LINK_ID),
            PhoneAddressGroupId = context.TryParseLong(Entity_.PhoneAddressGroupId).ZeroOrLessIsNull(),
            PostalAddressGroupId = context.TryParseLong(Entity_.PostalAddressGroupId).ZeroOrLessIsNull(),
            PartyGroupId = context.TryParseLong(Entity_.PartyGroupId).ZeroOrLessIsNull(),
            Kind = kind,
            Name = context.TryParseString(Entity_.Name),
            DisplayName = context.TryParseString(Entity_.DisplayName),
            ActualName = context.TryParseString(Entity_.ActualName),
            OrgName =  context.TryParseString(Entity_.OrgName),
            TradingName = context.TryParseString(Entity_.TradingName),
            BusinessNumber = context.TryParseString(Entity_.BusinessNumber),
            OrgNumber = context.TryParseString(Entity_.OrgNumber),
            OrgType = context.TryParseString(Entity_.OrgType),
            Prefix = context.TryParseString(Entity_.Prefix),
            FirstName = context.TryParseString(Entity_.FirstName),
            MiddleName = context.TryParseString(Entity_.MiddleName),
            LastName = context.TryParseString(Entity_.LastName),
            FullName = context.TryParseString(Entity_.FullName),
            Email1 = context.TryParseString(Entity_.Email1),
            Email2 = context.TryParseString(Entity_.Email2),
            Website = context.TryParseString(Entity_.Website),
            Title = context.TryParseString(Entity_.Title),
            Birth_Date = context.TryParseDateTime(Entity_.Birth_Date).OldIsNull(default(DateTime?)),
            Birth_Place = context.TryParseString(Entity_.Birth_Place),
            Death_IsDeceased = context.TryParseBoolYN(Entity_.Death_IsDeceased),
            Death_Date = context.TryParseDateTime(Entity_.Death_Date).OldIsNull(default(DateTime?)),
            Death_Place = context.TryParseString(Entity_.Death_Place),
            Notes = context.TryParseString(Entity_.Notes),
            Created_At = context.Created_DateTime(Entity_.Created_By_Date),
            Updated_At = context.Modified_DateTime(Entity_.Modified_Date)
        };
    }

    /// <summary>
    /// Lists all <see cref="Entity"/> records without any restrictions.
    /// </summary>
    /// <param name="ConnectionString">The connection to the database.</param>
    /// <param name="ConnectionType">The type of database connection.</param>
    public static IAsyncEnumerable<Entity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // BaseSelect is used unchanged, so no restriction is applied to the rows.
        string query = Entity_.BaseSelect;
        // The caller's Token is forwarded so the listing can be cancelled.
        return LegacyParser.ListAsync<Entity>(ConnectionString, ConnectionType, Parser, query, Token);
    }
    
}
