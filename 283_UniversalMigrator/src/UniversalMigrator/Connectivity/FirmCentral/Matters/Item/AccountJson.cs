/*
 * Holds one account's fields as an immutable record that derives from JsonBase, with init-only
 * properties that are set only when the object is created. Many fields are nullable value types or
 * plain object, so a missing value stays null instead of becoming zero or false. Its one behaviour
 * is the debugger display, which builds on the base display and adds the account's identifying
 * values.
 */
using System;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

/// <summary>
/// Being a record, two instances with equal property values compare equal, and with-expressions
/// copy it with changes.
/// </summary>
public record AccountJson
     : JsonBase
{
    public string Id { get; init; }

    public string AccountLevel { get; init; }

    public string AccountName { get; init; }

    public string AccountStatus { get; init; }

    /// <summary>
    /// Properties typed object accept any value shape, so callers must check the runtime type
    /// before use.
    /// </summary>
    public object ClientName { get; init; }

    public string ClientId { get; init; }

    public object MatterName { get; init; }

    public object MatterNumber { get; init; }

    public object MatterStatus { get; init; }

    public bool? IsActiveClient { get; init; }

    public string MatterId { get; init; }

    public decimal? Balance { get; init; }

    public long? TransactionCount { get; init; }

    public object Description { get; init; }

    public decimal? MinimumBalance { get; init; }

    public bool? AutoDeduct { get; init; }

    public DateTimeOffset? OpeningDate { get; init; }

    public object ClosingDate { get; init; }

    public decimal? OpeningBalance { get; init; }

    public bool? IsOpeningBalancePeriodLocked { get; init; }

    public bool? IsClientGroup { get; init; }

    public bool? IncludeReplenishmentMessage { get; init; }

    public bool? IncludeBalanceOnInvoice { get; init; }

    public object AssociatedMatters { get; init; }

    public ValidatorsJson Validators { get; init; }

    public string ValidatingGroupName { get; init; }

    public string ValidatingRuleSetId { get; init; }

    public object InterestPaidForCurrentYear { get; init; }

    public object InterestPaidToDate { get; init; }

    public object InterestLastPaid { get; init; }

    public object IsInterestApplied { get; init; }

    public object DeMinimisAmount { get; init; }

    public string ClientAccountTypeId { get; init; }

    public string ClientAccountTypeName { get; init; }

    public object ClientLastFirstName { get; init; }

    public object LeadAttorneyInitials { get; init; }

    public long? PaymentMethod { get; init; }

    public string PaymentSource { get; init; }

    public object PaymentMethodForAutoDeduct { get; init; }

    /// <summary>
    /// Calls the base builder first, then adds Id under Id, AccountLevel under Type, and
    /// AccountName with MatterId under Data.
    /// </summary>
    public override DisplayBuilder
        GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
              .Id.Add(Id)
              .Type.Add(AccountLevel)
              .Data.Add(AccountName, MatterId);
}
