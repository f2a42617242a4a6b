/*
 * Describes one contact row from the legacy database as an immutable record, and lets callers
 * stream every such row. ListAsync takes the contact list query from LegacyStrings and hands it,
 * along with the private Parser, to LegacyParser.ListAsync. Parser is then handed a
 * DataReaderParserContext and builds a Contact from it. Id and Updated_At belong to LegacyBase.
 * GetDebuggerDisplayBuilder appends the name fields after the entries the base display produces.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
///   Brief        : This class represents legacy Contact
///   Name         : Contact
///   Date         : 26 November 2020
///   Description  : This is a class that represents the unique concept of a Contact in the Matter Management
/// </summary>
internal record Contact : LegacyBase
{
    /// <summary>
    /// Read with TryParseBoolYN, as is Custom_Contact_IsPrivate. Most string fields go through
    /// TryParseString with a second argument of true.
    /// </summary>
    public required bool IsActive { get; init; }

    public required string FullName { get; init; }

    public required string Prefix { get; init; }

    public required string Title { get; init; }

    public required string FirstName { get; init; }

    public required string MiddleName { get; init; }

    public required string LastName { get; init; }

    public required string Suffix { get; init; }

    public required string Notes { get; init; }

    public required string ContactCategory_Subject { get; init; }

    public required string Custom_Contact_Company { get; init; }

    public required bool Custom_Contact_IsPrivate { get; init; }

    public required string Created_ById { get; init; }

    /// <summary>
    /// This is the only field filled through Context.UpdatedByUserName, so it holds a user name
    /// rather than an id.
    /// </summary>
    public required string UpdatedBy_Username { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The names are added in this fixed order: FullName, FirstName, MiddleName, LastName.
        IEnumerable<string> Names = [FullName, FirstName, MiddleName, LastName];
        // The base builder runs first, so its entries come before the names in the display.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Names);
    }

    /// <summary>
    ///   For internal parser use.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
    {
        // Every property here is marked required, so the compiler rejects this initializer if one
        // is left out; a new column property must be mapped here as well. The subject, notes,
        // private-flag and created-by column names are the same LegacyStrings members that
        // DocumentFile reads.
        return new Contact
        {
            Id = Context.TryParseString(LegacyStrings.ContactIdColumn(), true),
            IsActive = Context.TryParseBoolYN(LegacyStrings.ContactIsActiveColumn()),
            Custom_Contact_Company = Context.TryParseString(LegacyStrings.ContactCompanyColumn(), true),
            FullName = Context.TryParseString(LegacyStrings.FullNameColumn(), true),
            Prefix = Context.TryParseString(LegacyStrings.PrefixColumn(), true),
            Title = Context.TryParseString(LegacyStrings.TitleColumn(), true),
            FirstName = Context.TryParseString(LegacyStrings.FirstNameColumn(), true),
            MiddleName = Context.TryParseString(LegacyStrings.MiddleNameColumn(), true),
            LastName = Context.TryParseString(LegacyStrings.LastNameColumn(), true),
            Suffix = Context.TryParseString(LegacyStrings.SuffixColumn(), true),
            Notes = Context.TryParseString(LegacyStrings.NotesColumn(), true),
            ContactCategory_Subject = Context.TryParseString(LegacyStrings.SubjectColumn(), true),
            Created_ById = Context.TryParseString(LegacyStrings.CreatedByIdColumn(), true),
            Custom_Contact_IsPrivate = Context.TryParseBoolYN(LegacyStrings.IsPrivateColumn()),
            Updated_At = Context.UpdatedAt(LegacyStrings.UpdatedAtColumn()),
            UpdatedBy_Username = Context.UpdatedByUserName(LegacyStrings.UpdatedByUserNameColumn()),
        };
    }

    /// <summary>
    ///   Lists all legacy records.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SqlBuilder = LegacyStrings.ContactListSql();
        // Parser is passed as a delegate rather than called here, and the cancellation token is
        // forwarded unchanged.
        return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, SqlBuilder, Token);
    }
}
