/*
 * Holds one Authorization value and offers a normalized copy of it. It formats itself as a
 * record-style string with the value listed after any members of the base record.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.Valravik;

public record ApiClientToken : DisplayRecord
{
    public required string Authorization { get; init; }

    /// <summary>
    /// Removes the "Authorization:" prefix, turns '+' into '_', then URL-decodes. If any step
    /// throws, the unchanged token is returned. Example: "Authorization:a%2Bb" becomes "a+b".
    /// </summary>
    public ApiClientToken AsSafeToken()
    {
        var result = this;

        try
        {
            // Removes every occurrence of "Authorization:" in any case, not only a leading one.
            var newValue = Authorization
                .Replace(ApiClientTokenNames.Authorization + ':', "", StringComparison.InvariantCultureIgnoreCase);
            // Runs before unescaping, so a literal '+' ends up as '_' while an encoded %2B still
            // ends up as '+'.
            newValue = newValue
                .Replace("+", "_", StringComparison.InvariantCultureIgnoreCase);
            newValue = Uri.UnescapeDataString(newValue);
            // The with expression leaves this instance unchanged, so the raw token stays
            // available.
            result = result with { Authorization = newValue };
        }
        catch
        {
        }

        return result;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var result = base.GetDebuggerDisplayBuilder(Builder);
        return result;
    }

    public override string ToString()
    {
        var result = new StringBuilder();

        result.Append(nameof(ApiClientToken));
        result.Append(" { ");

        // PrintMembers always returns true here, which gives for example "ApiClientToken {
        // Authorization = abc }".
        if (PrintMembers(result))
        {
            result.Append(' ');
        }

        result.Append('}');

        return result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Adds the separator only when the base record wrote members of its own.
        if (base.PrintMembers(builder))
        {
            builder.Append("; ");
        }

        builder.Append("Authorization = ");
        builder.Append(Authorization);
        return true;
    }
}
