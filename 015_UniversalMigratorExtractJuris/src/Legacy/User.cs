/*
 * Loads legacy users from the ctuser table into immutable User records keyed by a numeric id.
 * ListAsync selects nine columns in a fixed order. It passes the text with the private Parser to
 * LegacyParser.ListAsync, which returns the results as an async stream. Parser maps each column
 * through a DataReaderParserContext helper. These are TryParseLong for the id, TryParseBoolYN for
 * the active flag and TryParseString for the rest.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Collections.Generic;
using System.Threading;


namespace UniversalMigrator.Extract.Juris.Legacy;


internal partial record User : LegacyRecord<long>
{
    public required string Code { get; init; }

    public required string FirstName { get; init; }

    public required string MiddleName { get; init; }

    public required string LastName { get; init; }

    public required string Initials { get; init; }

    public required string EmailAddress { get; init; }

    public required bool IsActive { get; init; }

    /// <summary>
    /// The only nullable property here; it is filled from the password column as stored, without
    /// any decryption step in this record.
    /// </summary>
    public required string? Password_Encrypted { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows first and last name as data and marks the record enabled or
        // disabled from IsActive.
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FirstName, LastName)
            .Status.IsEnabled(IsActive);
    }


    private static User Parser(DataReaderParserContext Context)
    {
        // Every required property must be set here; a missing initializer would fail to compile
        // because of the required modifier.
        return new User
        {
            Id =
                Context
                .TryParseLong(Fields.Id),
            Code =
                Context
                .TryParseString(Fields.Code),
            FirstName =
                Context
                .TryParseString(Fields.FirstName),
            MiddleName =
                Context
                .TryParseString(Fields.MiddleName),
            LastName =
                Context
                .TryParseString(Fields.LastName),
            Initials =
                Context
                .TryParseString(Fields.Initials),
            EmailAddress =
                Context
                .TryParseString(Fields.EmailAddress),
            IsActive =
                Context
                .TryParseBoolYN(Fields.IsActive),
            Password_Encrypted =
                Context
                .TryParseString(Fields.Password, false),
        };
    }


    public static new IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The sort uses the raw lname and fname columns rather than Fields constants. It falls
        // back to the id so two users with the same name still come back in a stable order.
        var commandText =
            $$"""
            select {{Fields.Id}},
                {{Fields.Code}},
                {{Fields.FirstName}},
                {{Fields.MiddleName}},
                {{Fields.LastName}},
                {{Fields.Initials}},
                {{Fields.EmailAddress}},
                {{Fields.IsActive}},
                {{Fields.Password}}
            from ctuser
            order by lname, fname, {{Fields.Id}}
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
    }
}
