/*
 * Turns the numeric Expense_Type codes 0 to 4 into ActivityBillingMethod values for the activity
 * parsers.
 */
namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

internal static class ActivityBillingMethods
{
    public static ActivityBillingMethod Parse(long? Input)
    {
        // A null input or any other number falls to the discard arm, giving Unknown.
        return Input switch
        {
            0 => ActivityBillingMethod.Billable_And_Printable,
            1 => ActivityBillingMethod.NotBillable_And_NotPrintable,
            2 => ActivityBillingMethod.NotBillable_And_Printable,
            3 => ActivityBillingMethod.Billable_And_NotPrintable,
            4 => ActivityBillingMethod.Billable_And_AlwaysPrintable,
            _ => ActivityBillingMethod.Unknown,
        };
    }
}
