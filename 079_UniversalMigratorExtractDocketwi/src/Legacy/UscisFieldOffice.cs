using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// Represents a legacy USCIS field office record from the Docketwise case management system.
/// </summary>
/// <remarks>
/// Field offices are USCIS facilities where immigration applicants may attend interviews or submit documents.
/// </remarks>
internal record UscisFieldOffice : LegacyRecord<long>
{
    /// <summary>
    /// Gets the city where the USCIS field office is located.
    /// </summary>
    public required string? City
    {
        get { return _city; }
        init { _city = value; }
    }

    private readonly string? _city;

    /// <summary>
    /// Gets the region or state where the USCIS field office is located.
    /// </summary>
    public required string? Region
    {
        get { return _region; }
        init { _region = value; }
    }

    private readonly string? _region;

    /// <summary>
    /// Gets an internal note or comment regarding this field office.
    /// </summary>
    public required string? Note
    {
        get { return _note; }
        init { _note = value; }
    }

    private readonly string? _note;

    /// <summary>
    /// Gets the date and time when this record was created.
    /// </summary>
    public required DateTimeOffset? Created_At
    {
        get { return _createdAt; }
        init { _createdAt = value; }
    }

    private readonly DateTimeOffset? _createdAt;

    /// <summary>
    /// Gets the date and time when this record was last updated.
    /// </summary>
    public required DateTimeOffset? Updated_At
    {
        get { return _updatedAt; }
        init { _updatedAt = value; }
    }

    private readonly DateTimeOffset? _updatedAt;

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // City and region are shown together so offices in different states that share a city name
        // can be told apart.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(City, Region);
    }

    #region Parsing

    /// <summary>
    /// Maps one reader row to a field office; city, state and notes are read with the same second
    /// argument as other free-text columns.
    /// </summary>
    private static UscisFieldOffice? Parser(DataReaderParserContext Context)
    {
        UscisFieldOffice result =
            new()
            {
                Id = Context.Id(),
                City = Context.TryParseString("city", true),
                Region = Context.TryParseString("state", true),
                Note = Context.TryParseString("notes", true),
                Created_At = Context.Created_At(),
                Updated_At = Context.Updated_At()
            };
        return result;
    }

    /// <summary>
    /// Lists every field office row; the query has no filter or ordering, so rows come back in
    /// whatever order the database returns them.
    /// </summary>
    public static IAsyncEnumerable<UscisFieldOffice> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Backtick quoting assumes a MySQL-style source; the table name must match the legacy
        // schema exactly.
        string command = "SELECT * FROM `uscis_field_offices`;";
        IAsyncEnumerable<UscisFieldOffice?> enumerable
            = LegacyParser.ListAsync<UscisFieldOffice>
                (
                    ConnectionString,
                    ConnectionType,
                    Parser,
                    command,
                    Token
                );
        return enumerable;
    }

    #endregion
}
