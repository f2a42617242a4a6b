/*
 * Holds a Salesforce opportunity as an immutable named record. CloseDate, Amount and
 * ExpectedRevenue are nullable and stay null unless set, while IsPrivate and Probability default
 * to false and zero.
 */
using System;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// See Also: [SalesForce Opportunity REST API](https://developer.salesforce.com/docs/atlas.en-us.object_reference.meta/object_reference/sforce_api_objects_opportunity.htm)
/// </summary>

public record OpportunityJsonBase : NamedJsonBase
{
    public string AccountId { get; init; }

    public Nullable<DateTime> CloseDate { get; init; }

    public string Description { get; init; }

    public Nullable<decimal> Amount { get; init; }

    public Nullable<decimal> ExpectedRevenue { get; init; }

    public string LeadSource { get; init; }

    public string NextStep { get; init; }

    public string Campaign { get; init; }

    public bool IsPrivate { get; init; }

    public decimal Probability { get; init; }

    public string StageName { get; init; }

    public string Type { get; init; }

    /// <summary>
    /// Name comes from the named base record and is appended to Data after whatever the base wrote.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}
