/*
 * Holds one payment's data: its amount, dates, fund source type, and references to the bank
 * accounts, contact, user and allocations involved. GetDebuggerDisplayBuilder and PrintMembers
 * each run the base version first and then add this record's own values. ToString wraps
 * PrintMembers' output as "PaymentJson { ... }".
 */
using System;
using System.Collections.Immutable;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
///     This record stores data about a Payment.
///     <br />
/// </summary>
public record PaymentJson : JsonBase<long, PaymentJson>
{
    /// <summary>
    /// Unlike the other values, Amount and Source_Fund_Type are not nullable, so an unset instance
    /// holds 0 and the enum's default value.
    /// </summary>
    public decimal Amount { get; init; }

    public DateTimeOffset? Date { get; init; }

    public string? Description { get; init; }

    public string? Reference { get; init; }

    public PaymentFundSourceType Source_Fund_Type { get; init; }

    public DateTimeOffset? Voided_At { get; init; }

    public IdReferenceJson<long, BankAccountJson>? Destination_Bank_Account { get; init; }

    public IdReferenceJson<long, BankAccountJson>? Source_Bank_Account { get; init; }

    public IdReferenceJson<long, ContactJson>? Contact { get; init; }

    public IdReferenceJson<long, UserJson>? User { get; init; }

    public ImmutableArray<IdReferenceJson<long, AllocationJson>>? Allocations { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder is filled first; this record then adds the fund type as the type,
        // Amount as the data and Description as the postfix.
        return base.GetDebuggerDisplayBuilder(Builder)
                   .WithType(Source_Fund_Type)
                   .WithData(Amount)
                   .WithPostfix(Description);
    }

    public override string ToString()
    {
        var Self = this;
        StringBuilder Builder = new();

        // Start the format.
        Builder.Append($"{Self.GetType().Name} {{ ");

        // Append all of the data members.
        if (Self.PrintMembers(Builder))
            // Prepend a space for formatting.
            Builder.Append(' ');

        // Close the format.
        Builder.Append('}');
        var Result = Builder.ToString();

        return Result;
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        var Self = this;

        // The base result tells whether anything was written, so the separator goes in only then
        // and the output never starts with a stray comma.
        var PrintMembers = base.PrintMembers(builder);
        // Append the comma and space if we've already appended members.
        if (PrintMembers) builder.Append(", ");


        // Amount is interpolated directly since it cannot be null; the nullable values below use
        // ?.ToString(), so a null one prints as empty text after "=".
        builder.Append($"Amount = {Self.Amount}, ");
        builder.Append($"Date = {Self.Date?.ToString()}, ");
        builder.Append($"Description = {Self.Description}, ");
        builder.Append($"Reference = {Self.Reference}, ");
        builder.Append($"Source_Fund_Type = {Self.Source_Fund_Type.ToString()}, ");
        builder.Append($"Voided_At = {Self.Voided_At?.ToString()}, ");
        builder.Append($"Destination_Bank_Account = {Self.Destination_Bank_Account}, ");
        builder.Append($"Source_Bank_Account = {Self.Source_Bank_Account}, ");
        builder.Append($"Contact = {Self.Contact}, ");
        builder.Append($"User = {Self.User}, ");
        // The last entry has no trailing comma; ToString adds the space before the closing brace
        // because this method always returns true.
        builder.Append($"Allocations = {Self.Allocations?.ToString()}");

        // We return true indicating that we have aleady printed
        // some members.
        return true;
    }
}
