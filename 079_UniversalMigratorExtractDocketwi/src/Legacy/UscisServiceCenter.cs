using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// Represents a legacy USCIS service center record from the Docketwise case management system.
/// </summary>
/// <remarks>
/// Service centers are USCIS facilities that process immigration applications and petitions.
/// </remarks>
internal record UscisServiceCenter : LegacyRecord<long>
{
    /// <summary>
    /// Gets the name of the USCIS service center.
    /// </summary>
    public required string? Name
    {
        get { return _name; }
        init { _name = value; }
    }

    private readonly string? _name;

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
        // Only the name is added beyond the base display, which is enough to tell service centers
        // apart when inspecting.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(Name);
    }

    #region Parsing

    /// <summary>
    /// Name comes from a shared context helper rather than TryParseString, so the column it reads
    /// is decided by that helper, not here.
    /// </summary>
    private static UscisServiceCenter? Parser(DataReaderParserContext Context)
    {
        UscisServiceCenter result =
            new()
            {
                Id = Context.Id(),
                Name = Context.Name(),
                Created_At = Context.Created_At(),
                Updated_At = Context.Updated_At()
            };
        return result;
    }

    /// <summary>
    /// Lists every service center row with no filter or ordering.
    /// </summary>
    public static IAsyncEnumerable<UscisServiceCenter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Backtick quoting assumes a MySQL-style source; the table name must match the legacy
        // schema exactly.
        string command = "SELECT * FROM `uscis_service_centers`;";
        IAsyncEnumerable<UscisServiceCenter?> enumerable
            = LegacyParser.ListAsync<UscisServiceCenter>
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
