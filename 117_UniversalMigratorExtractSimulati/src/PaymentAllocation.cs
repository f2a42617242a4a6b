namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The portion of a payment that cleared a particular invoice.
/// </summary>
public class PaymentAllocation
{
    /// <summary>The invoice cleared.</summary>
    public required Invoice Invoice { get; init; }

    /// <summary>The amount applied to that invoice.</summary>
    public required decimal Amount { get; init; }
} // public class PaymentAllocation
