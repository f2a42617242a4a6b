using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// Represents a record from the <b>timekeeper_matter_participating_user_role</b> SQL Server table.
/// </summary>
/// <remarks>
/// <para>
/// This record represents a <see cref="IDataReader">data reader</see> result set from the following query:
/// <code language="sql">
/// SELECT
///      timekeeper_matter_participating_user_role.Id,
///      timekeeper_matter_participating_user_role.[Reference Code],
///      timekeeper_matter_participating_user_role.Description,
///      timekeeper_matter_participating_user_role.isactive,
///      timekeeper_matter_participating_user_role.[Display Order]
/// FROM
///      timekeeper_matter_participating_user_role
/// ORDER BY
///      timekeeper_matter_participating_user_role.[Display Order],
///      timekeeper_matter_participating_user_role.Id
/// </code>
/// </para>
/// </remarks>
record MatterParticipatingUserRole : LegacyRecord<long>
{
    /// <summary>
    /// Gets the relationship between the Matter and the Timekeeper.
    /// </summary>
    public required MatterUserRelationship MatterUserRelationship { get; init; }

    /// <summary>
    /// Gets the value of the <b>Reference Code</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Reference Code</b> property, or <see langword="null"/> if the database value is SQL
    /// <c>NULL</c>.
    /// </returns>
    public required string? ReferenceCode { get; init; }

    /// <summary>
    /// Gets the value of the <b>Description</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Description</b> property, or <see langword="null"/> if the database value is SQL
    /// <c>NULL</c>.
    /// </returns>
    public required string? Description { get; init; }

    /// <summary>
    /// Gets the value of the <b>isactive</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>isactive</b> property.
    /// </returns>
    public required bool IsActive { get; init; }

    /// <summary>
    /// Gets the value of the <b>Display Order</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Display Order</b> property, or <see langword="null"/> if the database value is SQL
    /// <c>NULL</c>.
    /// </returns>
    public required long? DisplayOrder { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows both ReferenceCode and Description, so a role whose code maps
        // to Unknown can still be told apart by its text.
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ReferenceCode, Description]);
    }

    /// <summary>
    /// Parses a <see cref="DataReaderParserContext"/> that was read from the
    /// <b>timekeeper_matter_participating_user_role</b> SQL Server table.
    /// </summary>
    /// <param name="Context">The data reader parser context to parse.</param>
    /// <returns>
    /// A record representing a <see cref="IDataReader">data reader</see> result set from the following query:
    /// <code language="sql">
    ///     SELECT
    ///        timekeeper_matter_participating_user_role.Id,
    ///        timekeeper_matter_participating_user_role.[Reference Code],
    ///        timekeeper_matter_participating_user_role.Description,
    ///        timekeeper_matter_participating_user_role.isactive,
    ///        timekeeper_matter_participating_user_role.[Display Order]
    ///     FROM
    ///        timekeeper_matter_participating_user_role
    ///     ORDER BY
    ///        timekeeper_matter_participating_user_role.[Display Order],
    ///        timekeeper_matter_participating_user_role.Id
    /// </code>
    /// </returns>
	static MatterParticipatingUserRole Parser(DataReaderParserContext Context)
    {
        // ReferenceCode is read once into a local so that the stored ReferenceCode and the derived
        // MatterUserRelationship always come from the same value.
        var ReferenceCode = Context.ReferenceCode("Reference Code");
        // MatterUserRelationships.Parse calls ToUpperInvariant on its argument. If the
        // ReferenceCode helper can return null for a SQL NULL column, this will throw rather than
        // yield Unknown.
        return new()
        {
            Id = Context.Id("Id"),
            MatterUserRelationship = MatterUserRelationships.Parse(ReferenceCode),
            ReferenceCode = ReferenceCode,
            Description = Context.Name("Description"),
            IsActive = Context.IsActive("isactive"),
            DisplayOrder = Context.DisplayOrder("Display Order"),
        };
    }

    /// <summary>
    /// Parses <see cref="MatterParticipatingUserRole">records</see> that were read from the
    /// <b>timekeeper_matter_participating_user_role</b> SQL Server table.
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
    public static IAsyncEnumerable<MatterParticipatingUserRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Roles are sorted by Display Order first and then by Id. Ties in Display Order therefore
        // come out in a stable order. Unlike the other queries, the output is not in Id order.
        var CommandText = """
            SELECT
                timekeeper_matter_participating_user_role.Id,
                timekeeper_matter_participating_user_role.[Reference Code],
                timekeeper_matter_participating_user_role.Description,
                timekeeper_matter_participating_user_role.isactive,
                timekeeper_matter_participating_user_role.[Display Order]
            FROM
                timekeeper_matter_participating_user_role
            ORDER BY
                timekeeper_matter_participating_user_role.[Display Order],
                timekeeper_matter_participating_user_role.Id
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
