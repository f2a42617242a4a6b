/*
 * Represents a legacy user row with its audit fields. Each row is built by mapping named reader
 * columns into a record and is streamed from the source database through the shared legacy parser.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Math;
using static System.String;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal record User : AuditRecord
{
    /// <summary>
    /// Maps one reader row to a User. Each string column is read by its own name, while Id,
    /// IsActive, the audit timestamps and the staff ids come from the shared extension helpers with
    /// their default column names.
    /// </summary>
    private static User Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        ReferenceCode = Context.TryParseString("ReferenceCode"),
        Name_Full = Context.TryParseString("Name_Full"),
        Name_First = Context.TryParseString("Name_First"),
        Name_Middle = Context.TryParseString("Name_Middle"),
        Name_Last = Context.TryParseString("Name_Last"),
        Initials = Context.TryParseString("Initials"),
        Title = Context.TryParseString("Title"),
        Email = Context.TryParseString("Email"),
        Phone_Work = Context.TryParseString("Phone_Work"),
        Phone_Fax = Context.TryParseString("Phone_Fax"),
        Phone_Mobile = Context.TryParseString("Phone_Mobile"),
        IsActive = Context.IsActive(),
        Created_At = Context.Created_At(),
        Updated_At = Context.Updated_At(),
        Created_By_StaffId = Context.Created_By_StaffId(),
        Updated_By_StaffId = Context.Updated_By_StaffId()
    };

    /// <summary>
    /// Streams users using Scripts._Root_1 as the query and Parser for each row; the token lets a
    /// caller stop the enumeration.
    /// </summary>
    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Scripts._Root_1, Token);

    public required string ReferenceCode { get; init; }
    public required string Name_Full { get; init; }
    public required string Name_First { get; init; }
    public required string Name_Middle { get; init; }
    public required string Name_Last { get; init; }
    public required string Initials { get; init; }
    public required string Title { get; init; }
    public required string Email { get; init; }
    public required string Phone_Work { get; init; }
    public required string Phone_Fax { get; init; }
    public required string Phone_Mobile { get; init; }

    public required bool IsActive { get; init; }

    /// <summary>
    /// Appends the full name to the base debugger display, so each user can be told apart while
    /// debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name_Full);
}
