using System.Text;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Represents a time or expense record (card) in CosmoLex.
/// </summary>
public record ActivityJson : JsonBase<string>
{
    /// <summary>
    /// The unit rate price (hourly rate for time, unit price for expense).
    /// </summary>
    public required decimal RatePrice { get; init; }

    /// <summary>
    /// The total value of the entry.
    /// </summary>
    public required decimal Value { get; init; }

    /// <summary>
    /// The type of card (time or expense).
    /// </summary>
    public required ActivityJsonType CardType { get; init; }

    /// <summary>
    /// The ID of the associated matter.
    /// </summary>
    public string? MatterId { get; init; }

    /// <summary>
    /// The ID of the associated task or expense code.
    /// </summary>
    public string? TaskOrExpense { get; init; }

    /// <summary>
    /// The description of the work or expense.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// The ID of the time keeper who recorded the entry.
    /// </summary>
    public string? TimeKeeperId { get; init; }

    /// <summary>
    /// The billing status of the entry.
    /// </summary>
    public required ActivityJsonBillingStatus BillingStatus { get; init; }

    /// <summary>
    /// The extended card type providing more detail.
    /// </summary>
    public required ActivityJsonExtendedType ExtendedCardType { get; init; }

    /// <summary>
    /// The date the entry was created.
    /// </summary>
    public required DateTime CreationDate { get; init; }

    /// <summary>
    /// The number of hours billed.
    /// </summary>
    public required double BilledHours { get; init; }

    /// <summary>
    /// The number of minutes billed.
    /// </summary>
    public required double BilledMinutes { get; init; }

    /// <summary>
    /// The total number of minutes.
    /// </summary>
    public required double TotalMinutes { get; init; }

    /// <summary>
    /// The total number of hours.
    /// </summary>
    public required double TotalHours { get; init; }

    /// <summary>
    /// The quantity of the entry.
    /// </summary>
    public required decimal Quantity { get; init; }

    /// <summary>
    /// The total amount.
    /// </summary>
    public required decimal TotalAmount { get; init; }

    /// <summary>
    /// The ID of the invoice this entry was billed on.
    /// </summary>
    public string? InvoiceId { get; init; }

    /// <summary>
    /// The username of the user who created the entry.
    /// </summary>
    public string? CreatedByUserName { get; init; }

    /// <summary>
    /// The username of the user who last updated the entry.
    /// </summary>
    public string? UpdatedByUserName { get; init; }

    /// <summary>
    /// The date the entry was inserted into the system.
    /// </summary>
    public required DateTime InsDate { get; init; }

    /// <summary>
    /// The date the entry was last updated.
    /// </summary>
    public required DateTime UpdDate { get; init; }

    /// <summary>
    /// Replaces the record's generated ToString, so this output stays the same even if members are
    /// reordered or added. Any new property shows up only if it is also appended in PrintMembers
    /// below.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append("ActivityJson");
        _ = builder.Append(" { ");

        // PrintMembers here always returns true, so the closing brace is always preceded by a
        // space, giving "ActivityJson { ... }".
        if (PrintMembers(builder))
        {
            _ = builder.Append(' ');
        }

        _ = builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base returns true only when it wrote members of its own. Only then is a separator
        // needed before this type's first member, so none appears on a record with nothing from
        // the base.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }

        // Numbers and dates are appended with the current culture's formatting, so the same record
        // can print differently on another machine. For example, a decimal 1.5 prints as "1,5"
        // under a culture that uses comma decimals.
        _ = builder.Append("RatePrice = ");
        _ = builder.Append(RatePrice);
        _ = builder.Append(", Value = ");
        _ = builder.Append(Value);
        _ = builder.Append(", CardType = ");
        _ = builder.Append(CardType);
        _ = builder.Append(", MatterId = ");
        // A null string appends nothing, so a missing MatterId prints as "MatterId = " with no
        // value. An empty string prints the same way.
        _ = builder.Append(MatterId);
        _ = builder.Append(", TaskOrExpense = ");
        _ = builder.Append(TaskOrExpense);
        _ = builder.Append(", Description = ");
        _ = builder.Append(Description);
        _ = builder.Append(", TimeKeeperId = ");
        _ = builder.Append(TimeKeeperId);
        _ = builder.Append(", BillingStatus = ");
        _ = builder.Append(BillingStatus);
        _ = builder.Append(", ExtendedCardType = ");
        _ = builder.Append(ExtendedCardType);
        _ = builder.Append(", CreationDate = ");
        _ = builder.Append(CreationDate);
        // Billed and total hours and minutes are printed as stored. Nothing here checks that hours
        // and minutes agree with each other.
        _ = builder.Append(", BilledHours = ");
        _ = builder.Append(BilledHours);
        _ = builder.Append(", BilledMinutes = ");
        _ = builder.Append(BilledMinutes);
        _ = builder.Append(", TotalMinutes = ");
        _ = builder.Append(TotalMinutes);
        _ = builder.Append(", TotalHours = ");
        _ = builder.Append(TotalHours);
        _ = builder.Append(", Quantity = ");
        _ = builder.Append(Quantity);
        _ = builder.Append(", TotalAmount = ");
        _ = builder.Append(TotalAmount);
        _ = builder.Append(", InvoiceId = ");
        _ = builder.Append(InvoiceId);
        _ = builder.Append(", CreatedByUserName = ");
        _ = builder.Append(CreatedByUserName);
        _ = builder.Append(", UpdatedByUserName = ");
        _ = builder.Append(UpdatedByUserName);
        _ = builder.Append(", InsDate = ");
        _ = builder.Append(InsDate);
        _ = builder.Append(", UpdDate = ");
        _ = builder.Append(UpdDate);

        // Returning true tells a derived PrintMembers, and ToString, that members were written and
        // a separator is due.
        return true;
    }
}
