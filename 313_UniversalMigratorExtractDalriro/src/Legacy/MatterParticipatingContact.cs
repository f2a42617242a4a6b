using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// Represents a record from the <b>timekeeper_matter_participating_cont</b> SQL Server table.
/// </summary>
/// <remarks>
/// <para>
/// This record represents a <see cref="IDataReader">data reader</see> result set from the following query:
/// <code language="sql">
/// SELECT
///     timekeeper_matter_participating_cont.Id,
///     timekeeper_matter_participating_cont.Matter_Id,
///     timekeeper_matter_participating_cont.Party_Id,
///     timekeeper_matter_participating_cont.Role_Id_1,
///     timekeeper_matter_participating_cont.Role_Id_2,
///     timekeeper_matter_participating_cont.IsDeleted,
///     timekeeper_matter_participating_cont.Subject,
///     timekeeper_matter_participating_cont.Description,
///     timekeeper_matter_participating_cont.CustomFieldXML,
///     timekeeper_matter_participating_cont.Created_At,
///     timekeeper_matter_participating_cont.Created_By_Id,
///     timekeeper_matter_participating_cont.Updated_At,
///     timekeeper_matter_participating_cont.Updated_By_Id
/// FROM
///     timekeeper_matter_participating_cont
/// ORDER BY
///     timekeeper_matter_participating_cont.Id
/// </code>
/// </para>
/// </remarks>
record MatterParticipatingContact : LegacyRecord<long>
{
    /// <summary>
    /// Gets the value of the <b>Matter_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Matter_Id</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? Matter_Id { get; init; }

    /// <summary>
    /// Gets the value of the <b>Party_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Party_Id</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? Party_Id { get; init; }

    /// <summary>
    /// Gets the value of the <b>Role_Id_1</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Role_Id_1</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? Role_Id_1 { get; init; }

    /// <summary>
    /// Gets the value of the <b>Role_Id_2</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Role_Id_2</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? Role_Id_2 { get; init; }

    /// <summary>
    /// Gets the value of the <b>IsDeleted</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>IsDeleted</b> property.
    /// </returns>
    public required bool IsDeleted { get; init; }

    /// <summary>
    /// Gets the value of the <b>Subject</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Subject</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required string? Subject { get; init; }

    /// <summary>
    /// Gets the value of the <b>Description</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Description</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required string? Description { get; init; }

    /// <summary>
    /// Gets the value of the <b>CustomFieldXML</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>CustomFieldXML</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required string? CustomFieldXML { get; init; }

    /// <summary>
    /// Gets the value of the <b>Created_At</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Created_At</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// Gets the value of the <b>Created_By_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Created_By_Id</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? Created_By_Id { get; init; }

    /// <summary>
    /// Gets the value of the <b>Updated_At</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Updated_At</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// Gets the value of the <b>Updated_By_Id</b> property.
    /// </summary>
    /// <returns>
    /// The value of the <b>Updated_By_Id</b> property, or <see langword="null"/> if the database value is SQL <c>NULL</c>.
    /// </returns>
    public required long? Updated_By_Id { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only Description is added to the debugger display. Subject and the foreign keys are left
        // out, so two rows with the same Description look alike in the debugger.
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// Parses a <see cref="DataReaderParserContext"/> that was read from the <b>timekeeper_matter_participating_cont</b>
    /// SQL Server table.
    /// </summary>
    /// <param name="Context">The data reader parser context to parse.</param>
    /// <returns>
    /// A record representing a <see cref="IDataReader">data reader</see> result set from the following query:
    /// <code language="sql">
    ///     SELECT
    ///        timekeeper_matter_participating_cont.Id,
    ///        timekeeper_matter_participating_cont.Matter_Id,
    ///        timekeeper_matter_participating_cont.Party_Id,
    ///        timekeeper_matter_participating_cont.Role_Id_1,
    ///        timekeeper_matter_participating_cont.Role_Id_2,
    ///        timekeeper_matter_participating_cont.IsDeleted,
    ///        timekeeper_matter_participating_cont.Subject,
    ///        timekeeper_matter_participating_cont.Description,
    ///        timekeeper_matter_participating_cont.CustomFieldXML,
    ///        timekeeper_matter_participating_cont.Created_At,
    ///        timekeeper_matter_participating_cont.Created_By_Id,
    ///        timekeeper_matter_participating_cont.Updated_At,
    ///        timekeeper_matter_participating_cont.Updated_By_Id
    ///     FROM
    ///        timekeeper_matter_participating_cont
    ///     ORDER BY
    ///        timekeeper_matter_participating_cont.Id
    /// </code>
    /// </returns>
	static MatterParticipatingContact Parser(DataReaderParserContext Context)
    {
        // Each property reads a column by name, so every column named here must appear in the
        // SELECT list below. Renaming a column in one place and not the other breaks parsing at
        // read time.
        return new()
        {
            Id = Context.Id("Id"),
            Matter_Id = Context.TryParseLong("Matter_Id"),
            Party_Id = Context.TryParseLong("Party_Id"),
            Role_Id_1 = Context.TryParseLong("Role_Id_1"),
            Role_Id_2 = Context.TryParseLong("Role_Id_2"),
            IsDeleted = Context.TryParseBool("IsDeleted"),
            Subject = Context.Description("Subject"),
            Description = Context.TryParseString("Description", true),
            CustomFieldXML = Context.CustomFieldXML("CustomFieldXML"),
            Created_At = Context.Created_At("Created_At"),
            Created_By_Id = Context.Created_By_Id("Created_By_Id"),
            Updated_At = Context.Updated_At("Updated_At"),
            Updated_By_Id = Context.Updated_By_Id("Updated_By_Id"),
        };
    }

    /// <summary>
    /// Parses <see cref="MatterParticipatingContact">records</see> that were read from the
    /// <b>timekeeper_matter_participating_cont</b> SQL Server table.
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
    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column list and ORDER BY here repeat the remarks and the Parser documentation. All
        // three must be kept in step by hand when a column is added or removed.
        var CommandText = """
            SELECT
                timekeeper_matter_participating_cont.Id,
                timekeeper_matter_participating_cont.Matter_Id,
                timekeeper_matter_participating_cont.Party_Id,
                timekeeper_matter_participating_cont.Role_Id_1,
                timekeeper_matter_participating_cont.Role_Id_2,
                timekeeper_matter_participating_cont.IsDeleted,
                timekeeper_matter_participating_cont.Subject,
                timekeeper_matter_participating_cont.Description,
                timekeeper_matter_participating_cont.CustomFieldXML,
                timekeeper_matter_participating_cont.Created_At,
                timekeeper_matter_participating_cont.Created_By_Id,
                timekeeper_matter_participating_cont.Updated_At,
                timekeeper_matter_participating_cont.Updated_By_Id
            FROM
                timekeeper_matter_participating_cont
            ORDER BY
                timekeeper_matter_participating_cont.Id
            """;
        // The sequence is returned without being enumerated, so no connection is opened here. The
        // query runs only when the caller iterates, and Token is observed from then on.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
