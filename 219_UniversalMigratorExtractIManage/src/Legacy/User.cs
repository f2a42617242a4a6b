/*
 * Maps rows of the [User] table to records keyed by the string US_Id. Each record also holds the
 * numeric US_UID as Id_Alternate, the full name, an active flag and contact fields. ListAsync runs
 * a fixed query through the connection string's ListAsync extension, which builds each record with
 * Parser. The debugger display shows the name and email, with an enabled status taken from
 * IsActive.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

/// <remarks>
/// Abbreviation: US
/// </remarks>
internal record User : LegacyRecord<string>
{
    /// <summary>
    /// This numeric UID is kept alongside the string key, because UserCategoryParticipant rows
    /// refer to users by this value and not by Id.
    /// </summary>
    public required long Id_Alternate { get; init; }
    public required string FullName { get; init; }
    public required bool IsActive { get; init; }
    public required string Phone { get; init; }
    public required string Extension { get; init; }
    public required string Fax { get; init; }
    public required string Email { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(FullName)
                   .Postfix.Add(Email)
                   .Status.IsEnabled(IsActive);
    }

    static User Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString("US_Id", true),
            Id_Alternate = Context.TryParseLong("US_UID"),
            FullName = Context.TryParseString("US_FullName", true),
            IsActive = Context.TryParseBoolYN("US_Active"),
            Phone = Context.TryParseString("US_Phone", true),
            Extension = Context.TryParseString("US_Phone_Ext", true),
            Fax = Context.TryParseString("US_Fax", true),
            Email = Context.TryParseString("US_EmailAddress", true)
        };
    }

    public static IAsyncEnumerable<User> ListAsync(string ConnectionString,
                                                   DatabaseConnectionType ConnectionType,
                                                   CancellationToken Token = default)
    {
        // User is bracketed because USER is a reserved word in T-SQL.
        const string query = /*lang=sql*/ @"SELECT
            US_Id,
            US_UID,
            US_FullName,
            US_Active,
            US_Phone,
            US_Phone_Ext,
            US_Fax,
            US_EmailAddress
        FROM [User]";
        return ConnectionString.ListAsync(ConnectionType,
                                          Parser,
                                          query,
                                          Token: Token);
    }
}
