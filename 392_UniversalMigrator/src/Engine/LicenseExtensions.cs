using UniversalMigrator.Agents;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Engine;

internal static class LicenseExtensions
{
    public static bool Matches(this CompiledLicenseCodeEngineAction This, MigrationEngineOptionsBase C)
    {
        // The pattern sees the namespace-qualified type name; FullName can be null, so it is
        // coalesced before matching.
        return This.Pattern.IsMatch(C.GetType().FullName.Coalesce());
    }

    public static AgentLimits ApplyTo(this CompiledLicenseCodeEngineAction This, AgentLimits C)
    {
        AgentLimits R = C;
        // Allow and Force enable the run and Deny disables it; the actions come in ascending order
        // (Allow, Deny, Force), so a Deny overrides an Allow and a Force overrides both. Any other
        // action returns the limits unchanged, and each 'with' builds a new record, leaving C
        // untouched.
        if (This.Action == LicenseCodeItemAction.Deny)
            R = R with { Enabled = false };
        else if (This.Action == LicenseCodeItemAction.Allow)
            R = R with { Enabled = true };
        else if (This.Action == LicenseCodeItemAction.Force)
            R = R with { Enabled = true };
        return R;
    }
}
