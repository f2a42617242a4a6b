/*
 * Describes one trust account record as read with System.Text.Json. Every member is an init-only
 * property, so values are set only during construction or deserialization. All but AccountLevel
 * are nullable, so fields missing from the JSON stay null. The record inherits JsonBase<string>
 * and extends its debugger display by appending AccountName to the base builder's data.
 */
using System;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.FirmCentral.Json;
using UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.Validators;

namespace UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts;

public record TrustAccountJson : JsonBase<string>
{
	/// <summary>
	/// Not nullable, unlike the other properties, so a missing field leaves the type's default
	/// value rather than null.
	/// </summary>
	public CollectionJsonAccountLevel AccountLevel { get; init; }

	public string? AccountName { get; init; }

	public string? AccountStatus { get; init; }

	public string? ClientName { get; init; }

	public string? ClientId { get; init; }

	public string? MatterName { get; init; }

	public string? MatterNumber { get; init; }

	public string? MatterStatus { get; init; }

	public bool? IsActiveClient { get; init; }

	public string? MatterId { get; init; }

	public decimal? Balance { get; init; }

	public long? TransactionCount { get; init; }

	public string? Description { get; init; }

	public decimal? MinimumBalance { get; init; }

	public bool? AutoDeduct { get; init; }

	public DateTimeOffset? OpeningDate { get; init; }

	/// <summary>
	/// Typed as object, so System.Text.Json fills it with a JsonElement holding whatever JSON value
	/// arrives; the same holds for the other object-typed members below.
	/// </summary>
	public object? ClosingDate { get; init; }

	public bool? IsOpeningBalancePeriodLocked { get; init; }

	public bool? IsClientGroup { get; init; }

	public bool? IncludeReplenishmentMessage { get; init; }

	public bool? IncludeBalanceOnInvoice { get; init; }

	public object? AssociatedMatters { get; init; }

	public ValidatorsJson? Validators { get; init; }

	public string? ValidatingGroupName { get; init; }

	public string? ValidatingRuleSetId { get; init; }

	public object? InterestPaidForCurrentYear { get; init; }

	public object? InterestPaidToDate { get; init; }

	public object? InterestLastPaid { get; init; }

	public object? IsInterestApplied { get; init; }

	public object? DeMinimisAmount { get; init; }

	public string? ClientAccountTypeId { get; init; }

	public string? ClientAccountTypeName { get; init; }

	public string? ClientLastFirstName { get; init; }

	public string? LeadAttorneyInitials { get; init; }

	public long? PaymentMethod { get; init; }

	public string? PaymentSource { get; init; }

	public object? PaymentMethodForAutoDeduct { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (AccountName);
}
