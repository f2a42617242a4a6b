/*
 * Reads user rows from the legacy authorisations table and maps each one onto a User record keyed
 * by user name. ListAsync hands the SQL text and the private Parser to LegacyParser.ListAsync,
 * which produces the records, and Parser pulls each column through the DataReaderParserContext
 * helpers. __DataReaderExtensions wraps those helpers with default column names, and
 * __ReferenceBase is a base record pairing a long id with a description.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record User : LegacyRecord<string>
{
    public required UserStatus UserStatus { get; init; }
    public required string UserName { get; init; }
    public required long? AttorneyTypeId { get; init; }
    public required long? BranchId { get; init; }
    public required long? WorkGroupId { get; init; }
    public required long? GradeId { get; init; }
    public required string FullName { get; init; }
    public required string Title { get; init; }
    public required string Email1 { get; init; }
    public required string Email2 { get; init; }
    public required string PhoneHome { get; init; }
    public required string PhoneMobile { get; init; }

    /// <summary>
    /// This is an overridden method based on the Record's type and its properties.
    /// Is it used during iteration / when debugging etc.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName).Postfix.Add(Email1);

    /// <summary>
    /// Id and UserName both come from c_UserName, so a user's login name serves as its key. The
    /// four staff lookup columns stay numeric ids, and UserStatuses.Parse turns the user type into
    /// a UserStatus.
    /// </summary>
    private static User Parser(DataReaderParserContext Context)
    {
        var UserName = Context.CodeString("c_UserName");

        return new User
        {
            Id = Context.CodeString("c_UserName"),
            UserName = UserName,
            UserStatus = UserStatuses.Parse(Context.TryParseLong("c_UserType")),
            AttorneyTypeId = Context.TryParseLong("d_DefaultStaffRole"),
            BranchId = Context.TryParseLong("d_StaffBranch"),
            WorkGroupId = Context.TryParseLong("d_StaffWorkGroup"),
            GradeId = Context.TryParseLong("d_StaffGrade"),
            FullName = Context.TryParseString("m_StaffName"),
            Title = Context.TryParseString("x_StaffSalutation"),
            Email1 = Context.TryParseString("x_ContactEmail"),
            Email2 = Context.TryParseString("x_StaffEmail"),
            PhoneHome = Context.TryParseString("x_ContactNo"),
            PhoneMobile = Context.TryParseString("x_ContactMob")
        };
    }

    /// <summary>
    /// The SQL and C# record structure follows.
    /// </summary>
    public static IAsyncEnumerable<User > ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token=default)
    {
        // The distinct keyword drops rows that match in every column. Two rows that share
        // c_UserName but differ elsewhere still both come through, as separate records with the
        // same Id.
        var SQL = 
"""
select distinct *
from 
    tblAuthorisations;

""";

        // The query, the row parser and the cancellation token are all handed to LegacyParser,
        // which reads over the given connection type.
        return LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}

/// <summary>
/// Shorthands that read a column by a conventional default name, which callers can override.
/// </summary>
internal static class __DataReaderExtensions
{

    public static long IdLong(this DataReaderParserContext This, string Column = "Id")
        => This.TryParseLong(Column);

    public static string IdString(this DataReaderParserContext This, string Column = "Id")
        => This.TryParseString(Column);

    public static string CodeString(this DataReaderParserContext This, string Column = "Code")
        => This.TryParseString(Column);

    public static long CodeLong(this DataReaderParserContext This, string Column = "Code")
        => This.TryParseLong(Column);

    public static string Description(this DataReaderParserContext This, string Column = "Description")
        => This.TryParseString(Column);

    public static string UserRef(this DataReaderParserContext This, string Column = "UserRef")
        => This.TryParseString(Column);

    /// <summary>
    /// Reads the same default Code column as CodeLong but is typed as a nullable long.
    /// </summary>
    public static long? MatterNo(this DataReaderParserContext This, string Column = "Code")
        => This.TryParseLong(Column);

    public static DateTime? Created_At(this DataReaderParserContext This, string Column = "Created")
        => This.TryParseDateTime(Column).OldIsNull(default);

    public static bool IsActive(this DataReaderParserContext This, string Column = "Active")
        => This.TryParseBool(Column);
}

// Intermediate Records

internal abstract record __ReferenceBase : LegacyRecord<long>
{
    /// <summary>
    /// Required, so every reference record must set it when it is built.
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// This is an overridden method based on the Record's type and its properties.
    /// Is it used during iteration / when debugging etc.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}
