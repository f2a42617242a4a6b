using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// Represents a parsed CSV line in a Worldox user export.
/// </summary>
public record UserCsv : DisplayRecord
{
    /// <summary>
    /// The user's ID.
    /// </summary>
    public required string User_Id { get; init; }

    /// <summary>
    /// The user's display name.
    /// </summary>
    public required string User_FullName { get; init; }

    /// <summary>
    /// Whether the record is active.
    /// </summary>
    public required PacketStatus User_Status { get; init; }

    /// <summary>
    /// The user's username.
    /// </summary>
    public required string User_UserName { get; init; }

    /// <summary>
    /// The user's email.
    /// </summary>
    public required string User_Email { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Id.Add(User_Id)
            .Data.Add(User_FullName)
            .Postfix.Add([User_UserName, User_Email]);
}
