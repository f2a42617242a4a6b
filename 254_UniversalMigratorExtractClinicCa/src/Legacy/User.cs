/*
 * Reads legacy user rows into immutable records for migration. Parser reads one row into a User,
 * and ListAsync pairs it with a select built from the type name, returning the stream from
 * LegacyParser.ListAsync. Besides copying columns, Parser derives two values: FullName from the
 * two name parts, and IsActive from a text flag.
 */
namespace UniversalMigrator.Extract.ClinicCases.Legacy;

#nullable enable

internal record User : LegacyRecord<long>
{
    public required string? LastName { get; init; }

    public required string? FirstName { get; init; }

    /// <summary>
    /// FullName is never null, even though both name parts can be. It holds the text that Parser
    /// builds.
    /// </summary>
    public required string FullName { get; init; }

    public required string? Email { get; init; }
    public required string? PhoneMobile { get; init; }
    public required string? PhoneOffice { get; init; }
    public required string? PhoneHome { get; init; }

    public required string? Title { get; init; }

    public required string? Username { get; init; }

    public required string? Password { get; init; }

    public required bool IsActive { get; init; }

    /// <summary>
    /// Unlike the nullable fields, this is a plain long, filled from TryParseLong.
    /// </summary>
    public required long TimeZoneOffset { get; init; }

    public required DateTime? Created_At { get; init; }


    /// <summary>
    /// Shows the first and last names as one group and the username as another. FullName is not
    /// used here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(
                FirstName, LastName
            )
            .Data.Add(
                Username
            );
    }


    /// <summary>
    /// The name parts are read into locals first so that both the stored parts and the combined
    /// FullName come from the same values.
    /// </summary>
    private static User Parser(DataReaderParserContext Context)
    {
        var
        LastName  = Context.TryParseString(nameof(User.LastName));
        var
        FirstName = Context.TryParseString(nameof(User.FirstName));

        // Missing parts become empty text but the space stays. FirstName "Ann" and LastName null
        // give "Ann ", and both null give a single space.
        var
        FullName  = $"{FirstName} {LastName}";

        return new() {
            Id             = Context.TryParseLong(nameof(Id)),
            Username       = Context.TryParseString(nameof(Username)),
            Password       = Context.TryParseString(nameof(Password)),
            IsActive       = Context.TryParseString(nameof(IsActive)) == "1",
            FirstName      = FirstName,
            LastName       = LastName,
            FullName       = FullName,
            Title          = Context.TryParseString(nameof(Title)),
            PhoneHome      = Context.TryParseString(nameof(PhoneHome)),
            PhoneMobile    = Context.TryParseString(nameof(PhoneMobile)),
            PhoneOffice    = Context.TryParseString(nameof(PhoneOffice)),
            Email          = Context.TryParseString(nameof(Email)),
            TimeZoneOffset = Context.TryParseLong(nameof(TimeZoneOffset)),
            Created_At     = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
        };
    }

    /// <summary>
    /// The query text comes from the type name "User". Cancellation is passed straight to
    /// LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<User> ListAsync(
        string                 ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken      Token = default)
    {
        var
        sql  = SQLParser.Select(nameof(User));

        var
        data = LegacyParser.ListAsync<User>(
            ConnectionString: ConnectionString,
            ConnectionType : ConnectionType,
            Parser         : Parser,
            Query          : sql,
            Token          : Token
        );

        return data;
    }
}

#nullable disable
