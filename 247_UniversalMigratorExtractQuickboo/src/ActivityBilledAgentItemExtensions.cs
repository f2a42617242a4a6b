/*
 * Derives the billed-activity category of an item from which linked entry it carries.
 */
using System.Runtime.CompilerServices;
using Intuit.Ipp.Data;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal static class ActivityBilledAgentItemExtensions
{
    public static ActivityBilledAgentItemType ActivityType(this ActivityBilledAgentItem This)
    {
        ActivityBilledAgentItemType Type = ActivityBilledAgentItemType.Unknown;

        // The order of checks sets precedence. A line linked to both a time activity and a charge
        // counts as a time entry. It counts as a fee only when neither link exists and its detail
        // is a SalesItemLineDetail; anything else is Unknown.
        if (This.TimeEntry is not null)
        {
            Type = ActivityBilledAgentItemType.TimeEntry;
        }
        else if (This.ExpenseEntry is not null)
        {
            Type = ActivityBilledAgentItemType.ExpenseEntry;
        }
        else if (This.LineItem.AnyIntuitObject is SalesItemLineDetail)
        {
            Type = ActivityBilledAgentItemType.FeeEntry;
        }

        return Type;
    }
}
