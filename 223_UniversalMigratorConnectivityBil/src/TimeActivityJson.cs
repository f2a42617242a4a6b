namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents a single instance of a recording of a user's time commitment.
/// </summary>
/// <remarks>
/// https://techcommunity.microsoft.com/blog/nav/understand-estimatesactivity-and-estimates-entry-table-data-structure-in-dynambyintlcs-365-bu/3959339
/// https://kb.atera.com/hc/en-us/articles/360002691739-What-is-a-Billing-Activity-and-How-to-Distinguish-Types-of-Billing-Activities
/// </remarks>
public record TimeActivityJson
:
    ActivityJson
{
    /// <summary>How much (in ???) per hour is the user paid for non-billable recording of time.</summary>
    public decimal HourlyRate { get; init; }

    /// <summary>How much (in ???) per hour is the user paid for services related to this entry.</summary>
    public decimal PayableRate { get; init; }

    /// <summary>Custom (in ???) per hour for this entry?</summary>
    public decimal? OverrideRate { get; init; }

    /// <summary>Responds to an adjustment made to a previously invoiced amount.</summary>
    public decimal? InvoiceAdjustedAmount { get; init; }

    /// <summary>Responds the lookup for the type of rate used for billing (e.g. billed-hours at $X/hr).</summary>
    public string RateType { get; init; }

    /// <summary>Responds to a the type of time this is (e.g. billed-standard, billed-overtime, expense, et cetera).</summary>
    public string ActivityType { get; init; }

    /// <summary>How much (in ???) was to be billed for "BillableTime".</summary>
    public decimal BillableAmount { get; init; }

    /// <summary>How much time (in hours) spent on a matter that may be billed.</summary>
    public decimal BillableTime { get; init; }

    /// <summary>How much time (in hours) spent on a matter that may be billed AND not travel time.</summary>
    public decimal LaborTime { get; init; }

    /// <summary>How much time (in hours) spent on a matter that may be billed AND is travel time.</summary>
    public decimal TravelTime { get; init; }

    /// <summary>When this time was recorded (aka the sum of "BillableTime" and "NonBillableTime").</summary>
    public DateTimeOffset EntryDate { get; init; }

    /// <summary>Additional data about this entry.</summary>
    public string CustomFields { get; init; }
}
