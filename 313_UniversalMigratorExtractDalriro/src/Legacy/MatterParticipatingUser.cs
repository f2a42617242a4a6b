using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// Represents a record from the <b>timekeeper_matter_participating_user</b> SQL Server table.
/// </summary>
/// <remarks>
/// <para>
/// This record represents a <see cref="IDataReader">data reader</see> result set from the following query:
/// <code language="sql">
/// SELECT
///     timekeeper_matter_participating_user.Id,
///     timekeeper_matter_participating_user.Matter_Id,
///     timekeeper_matter_participating_user.User_Id,
///     timekeeper_matter_participating_user.MatterUser_Role_Id,
///     timekeeper_matter_participating_user.Allocation
/// FROM
///     timekeeper_matter_participating_user
/// ORDER BY
///     timekeeper_matter_participating_user.Id
/// </code>
/// </para>
/// </remarks>
record MatterParticipatingUser : LegacyRecord<long>
{
    /// <summary>
    /// Gets the value of the <b>Matter_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Matter_Id</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? Matter_Id { get; init; }

    /// <summary>
    /// Gets the value of the <b>User_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>User_Id</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? User_Id { get; init; }

    /// <summary>
    /// Gets the value of the <b>MatterUser_Role_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>MatterUser_Role_Id</b> property, or <see langword="null"/> if the database value is SQL
    /// <c>NULL</c>.
    /// </returns>
    /// <seealso cref="MatterParticipatingUserRole"/>
    public required long? MatterUser_Role_Id { get; init; }

    /// <summary>
    /// Gets the value of the <b>Allocation</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Allocation</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required decimal? Allocation { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the base display is used. None of the matter, user, role or allocation values
        // appear in the debugger view.
        return
            base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Parses a <see cref="DataReaderParserContext"/> that was read from the
    /// <b>timekeeper_matter_participating_user</b> SQL Server table.
    /// </summary>
    /// <param name="Context">The data reader parser context to parse.</param>
    /// <returns>
    /// A record representing a <see cref="IDataReader">data reader</see> result set from the following query:
    /// <code language="sql">
    ///     SELECT
    ///        timekeeper_matter_participating_user.Id,
    ///        timekeeper_matter_participating_user.Matter_Id,
    ///        timekeeper_matter_participating_user.User_Id,
    ///        timekeeper_matter_participating_user.MatterUser_Role_Id,
    ///        timekeeper_matter_participating_user.Allocation
    ///     FROM
    ///        timekeeper_matter_participating_user
    ///     ORDER BY
    ///        timekeeper_matter_participating_user.Id
    /// </code>
    /// </returns>
	static MatterParticipatingUser Parser(DataReaderParserContext Context)
    {
        // MatterUser_Role_Id refers to a MatterParticipatingUserRole Id. It is kept as a raw
        // nullable long, with no lookup, so a missing or NULL role stays unresolved at this stage.
        return new()
        {
            Id = Context.Id("Id"),
            Matter_Id = Context.TryParseLong("Matter_Id"),
            User_Id = Context.TryParseLong("User_Id"),
            MatterUser_Role_Id = Context.TryParseLong("MatterUser_Role_Id"),
            Allocation = Context.TryParseDecimal("Allocation"),
        };
    }

    /// <summary>
    /// Parses <see cref="MatterParticipatingUser">records</see> that were read from the
    /// <b>timekeeper_matter_participating_user</b> SQL Server table.
    /// </summary>
    /// <param name="ConnectionString">The connection string to be used.</param>
    /// <param name="ConnectionType">The connection type that identifies the type of database to which a connection will be created.</param>
    /// <param name="Token">
    /// An optional <see cref="CancellationToken"/> that can be used to request that the operation be stopped before it
    /// has completed.
    /// </param>
    /// <exception cref="DbException">A database exception occurred.</exception>
    /// <exception cref="InvalidOperationException">A command execution error occurred.</exception>
    /// <exception cref="ObjectDisposedException">An error occurred reading from the data reader.</exception>
    /// <exception cref="OperationCanceledException">The <see cref="CancellationToken"/> was canceled.</exception>
    public static IAsyncEnumerable<MatterParticipatingUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Every row is returned in Id order. This table has no deleted flag in the query, so no
        // rows are filtered out.
        var CommandText = """
            SELECT
                timekeeper_matter_participating_user.Id,
                timekeeper_matter_participating_user.Matter_Id,
                timekeeper_matter_participating_user.User_Id,
                timekeeper_matter_participating_user.MatterUser_Role_Id,
                timekeeper_matter_participating_user.Allocation
            FROM
                timekeeper_matter_participating_user
            ORDER BY
                timekeeper_matter_participating_user.Id
            """;
        // The query runs lazily, only when the returned sequence is enumerated.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
