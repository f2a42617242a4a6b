using System;
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

/// <summary>
/// Represents a row in the TRANSACTION table in the Dravonix 4.x database.
/// </summary>
internal record ArTransaction : LegacyRecord<long>
{
    /// <summary>
    /// The type of accounts receivable transaction
    /// </summary>
    public required ArTransactionType Type { get; init; }

    /// <summary>
    /// The surrogate key of the associated client.
    /// </summary>
    public required long? ClientId { get; init; }

    /// <summary>
    /// The surrogate key of the associated matter.
    /// </summary>
    public required long? MatterId { get; init; }

    /// <summary>
    /// The surrogate key of the associated user (timekeeper).
    /// </summary>
    public required long? UserId { get; init; }

    /// <summary>
    /// The surrogate key of the associated allocation group.
    /// </summary>
    public required long? AllocationGroupId { get; init; }

    /// <summary>
    /// The surrogate key of the associated time or expense category.
    /// </summary>
    public required string ArTransactionCategoryId { get; init; }

    /// <summary>
    /// The date of this transaction.
    /// </summary>
    public required DateTime Date { get; init; }

    /// <summary>
    /// The status of this transaction
    /// </summary>
    public required long Status { get; init; }

    /// <summary>
    /// The amount of this transaction.
    /// </summary>
    public required decimal Amount { get; init; }

    /// <summary>
    /// The descriptive notes for this transaction (not used for time or adjustments).
    /// </summary>
    public required string Notes { get; init; }

    /// <summary>
    /// For receipts, this is the payor of the money.
    /// </summary>
    public required string ReceivedFrom { get; init; }

    /// <summary>
    /// The check or credit card number from which the money was received.
    /// </summary>
    public required string CheckNumber { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // @formatter:off

        return base.GetDebuggerDisplayBuilder(Builder)
            .Type
                .Add(Type)
            .Type
                .Add(ArTransactionCategoryId)
            .Status
                .Add(Status)
            .Data
                .Add(Amount)
        ;

        // @formatter:on
    }
}
