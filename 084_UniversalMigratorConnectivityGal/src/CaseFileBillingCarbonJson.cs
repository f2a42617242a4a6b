/*
 * Carries no data of its own. ToString wraps whatever the base DisplayRecord prints in the
 * case_file_billing_carbon_type label and braces, and adds the trailing space only if the base
 * reports printed members.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Galnonix;

using static Language;

public record CaseFileBillingCarbonJson : DisplayRecord
{
    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append(English.case_file_billing_carbon_type);
        Result.Append(English.open_initializer);
        if (PrintMembers(Result))
        {
            Result.Append(" ");
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
}
