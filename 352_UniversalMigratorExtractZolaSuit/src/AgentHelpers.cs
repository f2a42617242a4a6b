using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal static class AgentHelpers
{
    // extension to return timeactivityjson is billed
    public static bool IsBilled(this TimeActivityJson Input)
    {
        return Input.TimeInvoicedStatusId == InvoicedStatus.Invoiced;
    }

    /// <summary>
    /// Compares the status text to Invoiced with an ordinal, case-sensitive match.
    /// </summary>
    public static bool IsBilled(this FeeActivityJson Input)
    {
        return Input.InvoiceStatus.AsText().Equals(InvoiceStatusTypes.Invoiced.Glob());
    }

    public static bool IsBilled(this ExpenseActivityJson Input)
    {
        // An expense counts as billed when it has an invoice ID, even if its status text is not
        // Invoiced.
        return Input.InvoiceId.HasValue || Input.InvoiceStatus.AsText().Equals(InvoiceStatusTypes.Invoiced.Glob());
    }

    /// <summary>
    /// The texts that a status given as a pattern matches: the pattern itself.
    /// </summary>
    public static IEnumerable<string?> Glob(this string Input) => [Input];
}
