/*
 * Reads contact people from the legacy database into immutable records. ListAsync hands the
 * contacts query and the private Parser to LegacyParser.ListAsync, which applies Parser to each
 * row, and WhereIdIsValid then filters the parsed records. Parser fills three phone slots from the
 * primary, secondary and fax columns, plus five numbered custom fields.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record Contact_Person : LegacyRecord<long>
{
    /// <summary>
    /// Parsed from the numeric person_type column by ContactTypes.Parse.
    /// </summary>
    public required ContactType Type { get; init; }

    public required string FullName { get; init; }
    /// <summary>
    /// Read from the company column and passed through ZeroIsNull, so it may be null while Id is a
    /// plain long.
    /// </summary>
    public required long? ParentCompanyId { get; init; }

    public required string? Prefix { get; init; }
    public required string? FirstName { get; init; }
    public required string? MiddleName { get; init; }
    public required string? LastName { get; init; }
    public required string? Suffix { get; init; }

    /// <summary>
    /// The Phone1 number and extension come from the primary phone columns, and its type comes from
    /// the LookupType column.
    /// </summary>
    public required string? Phone1 { get; init; }
    public required string? Phone1_Type { get; init; }
    public required string? Phone1_Ext { get; init; }

    public required string? Phone2 { get; init; }
    public required string? Phone2_Type { get; init; }
    public required string? Phone2_Ext { get; init; }

    /// <summary>
    /// The third slot is filled from the fax number, fax extension and fax type columns.
    /// </summary>
    public required string? Phone3 { get; init; }
    public required string? Phone3_Type { get; init; }
    public required string? Phone3_Ext { get; init; }

    public required string? Email { get; init; }

    /// <summary>
    /// Always holds five entries keyed 1 to 5, taken from cf1 to cf5, and a key is present even
    /// when its value is null.
    /// </summary>
    public required ImmutableDictionary<long, string?> CustomValues { get; init; }

    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Appends FullName to the data part of the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName);

    /// <summary>
    /// The initializer must assign every required property, or the record will not compile. The
    /// custom field pairs have the distinct keys 1 to 5, so ToImmutableDictionary meets no
    /// duplicate key.
    /// </summary>
    private static Contact_Person Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(Columns.People.id),
            ParentCompanyId = Context.TryParseLong(Columns.People.company).ZeroIsNull(),
            Type = ContactTypes.Parse(Context.TryParseLong(Columns.People.person_type)),
            FullName = Context.TryParseString(Columns.People.FullName, true),
            Prefix = Context.TryParseString(Columns.People.prefix, true),
            FirstName = Context.TryParseString(Columns.People.firstname, true),
            MiddleName = Context.TryParseString(Columns.People.middlename, true),
            LastName = Context.TryParseString(Columns.People.lastname, true),
            Suffix = Context.TryParseString(Columns.People.suffix, true),
            Email = Context.TryParseString(Columns.People.email_address, true),
            Phone1 = Context.TryParseString(Columns.People.primary_phone_number, true),
            Phone1_Ext = Context.TryParseString(Columns.People.primary_extension, true),
            Phone1_Type = Context.TryParseString(Columns.People.LookupType, true),
            Phone2 = Context.TryParseString(Columns.People.secondary_phone_number, true),
            Phone2_Ext = Context.TryParseString(Columns.People.secondary_extension, true),
            Phone2_Type = Context.TryParseString(Columns.People.secondary_phone_type, true),
            Phone3 = Context.TryParseString(Columns.People.fax_phone_number, true),
            Phone3_Ext = Context.TryParseString(Columns.People.fax_extension, true),
            Phone3_Type = Context.TryParseString(Columns.People.fax_phone_type, true),
            CustomValues = new[]
                {
                    (1L, Context.TryParseString(Columns.People.cf1, true)),
                    (2L, Context.TryParseString(Columns.People.cf2, true)),
                    (3L, Context.TryParseString(Columns.People.cf3, true)),
                    (4L, Context.TryParseString(Columns.People.cf4, true)),
                    (5L, Context.TryParseString(Columns.People.cf5, true)),
                }
                .ToImmutableDictionary(x => x.Item1, x => x.Item2),
            Updated_At = Context.TryParseDateTime(Columns.People.last_modified),
        };

    public static IAsyncEnumerable<Contact_Person> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = Sql.List.Contacts;
        // Filtering by Id happens only after Parser has built each record.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
            .WhereIdIsValid();
    }
}
