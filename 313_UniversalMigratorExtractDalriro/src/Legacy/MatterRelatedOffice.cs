using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// Represents a record from the <b>timekeeper_matter_related_office</b> SQL Server table.
/// </summary>
/// <remarks>
/// <para>
/// This record represents a <see cref="IDataReader">data reader</see> result set from the following query:
/// <code language="sql">
/// SELECT
///     1000 * timekeeper_matter_participating_cont.Matter_Id + ROW_NUMBER() OVER (PARTITION BY timekeeper_matter_participating_cont.Matter_Id ORDER BY timekeeper_matter_participating_cont.Party_Id) - 1 AS Id,
///     timekeeper_matter_participating_cont.Matter_Id,
///     timekeeper_matter_participating_cont.Party_Id AS Office_Id
/// FROM
///     timekeeper_matter_participating_cont
/// WHERE
///     timekeeper_matter_participating_cont.IsDeleted = 0
/// GROUP BY
///     timekeeper_matter_participating_cont.Matter_Id,
///     timekeeper_matter_participating_cont.Party_Id
/// ORDER BY
///     Id
/// </code>
/// </para>
/// </remarks>
record MatterRelatedOffice : LegacyRecord<long>
{
    /// <summary>
    /// Gets the value of the <b>Matter_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Matter_Id</b> property, or <see langword="null"/> if the database value is SQL
    /// <c>NULL</c>.
    /// </returns>
    public required long? Matter_Id { get; init; }

    /// <summary>
    /// Gets the value of the <b>Office_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Office_Id</b> property, or <see langword="null"/> if the database value is SQL
    /// <c>NULL</c>.
    /// </returns>
    public required long? Office_Id { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Matter_Id and Office_Id are shown because the synthetic Id alone does not identify which
        // matter and office a row pairs.
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Matter_Id, "Matter_Id")
            .Postfix.AddExpression(Office_Id, "Office_Id");
    }

    /// <summary>
    /// Parses a <see cref="DataReaderParserContext"/> that was read from the
    /// <b>timekeeper_matter_related_office</b> SQL Server table.
    /// </summary>
    /// <param name="Context">The data reader parser context to parse.</param>
    /// <returns>
    /// A record representing a <see cref="IDataReader">data reader</see> result set from the following query:
    /// <code language="sql">
    ///     SELECT
    ///        1000 * timekeeper_matter_participating_cont.Matter_Id + ROW_NUMBER() OVER (PARTITION BY timekeeper_matter_participating_cont.Matter_Id ORDER BY timekeeper_matter_participating_cont.Party_Id) - 1 AS Id,
    ///        timekeeper_matter_participating_cont.Matter_Id,
    ///        timekeeper_matter_participating_cont.Party_Id AS Office_Id
    ///     FROM
    ///        timekeeper_matter_participating_cont
    ///     WHERE
    ///        timekeeper_matter_participating_cont.IsDeleted = 0
    ///     GROUP BY
    ///        timekeeper_matter_participating_cont.Matter_Id,
    ///        timekeeper_matter_participating_cont.Party_Id
    ///     ORDER BY
    ///        Id
    /// </code>
    /// </returns>
	static MatterRelatedOffice Parser(DataReaderParserContext Context)
    {
        // Id is not a stored key. It is computed in the query as 1000 times Matter_Id plus the office's
        // position within the matter (0 for the first), so it must not be looked up in any table.
        return new()
        {
            Id = Context.Id("Id"),
            Matter_Id = Context.TryParseLong("Matter_Id"),
            Office_Id = Context.TryParseLong("Office_Id"),
        };
    }

    /// <summary>
    /// Parses <see cref="MatterRelatedOffice">records</see> that were read from the
    /// <b>timekeeper_matter_related_office</b> SQL Server table.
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
    public static IAsyncEnumerable<MatterRelatedOffice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // This reads from timekeeper_matter_participating_cont, not a separate office table.
        // Party_Id is exposed as Office_Id, and only rows with IsDeleted = 0 count.
        var CommandText = """
            SELECT
                1000 * timekeeper_matter_participating_cont.Matter_Id + ROW_NUMBER() OVER (PARTITION BY timekeeper_matter_participating_cont.Matter_Id ORDER BY timekeeper_matter_participating_cont.Party_Id) - 1 AS Id,
                timekeeper_matter_participating_cont.Matter_Id,
                timekeeper_matter_participating_cont.Party_Id AS Office_Id
            FROM
                timekeeper_matter_participating_cont
            WHERE
                timekeeper_matter_participating_cont.IsDeleted = 0
            GROUP BY
                timekeeper_matter_participating_cont.Matter_Id,
                timekeeper_matter_participating_cont.Party_Id
            ORDER BY
                Id
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
