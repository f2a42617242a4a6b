/*
 * Adds the money and duration fields shared by the billed and unbilled time records to
 * Activity_Abstract, and extends the text form with them.
 */
using System;
using System.Text;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Tabs3.BillingHistory_*
/// </summary>
/// <remarks>
/// <see cref="Record"/> is already immutable, because of init-only setter and ctor
/// </remarks>
internal abstract record ActivityTime_Abstract : Activity_Abstract
{
    public required decimal Amount { get; init; }
    public required decimal Rate { get; init; }
    public required TimeSpan Duration { get; init; }

    #region Debugger

    /// <summary>
    /// Passes the builder through unchanged, so the debugger display shows only what the base
    /// record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    #endregion

    #region Stringify

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ActivityTime_Abstract)).Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends Amount, Rate and Duration after the base members, adding a separating comma only
    /// when the base wrote something, and always returns true.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Amount)).Append(" = ").Append(Amount);
        builder.Append(", ").Append(nameof(Rate)).Append(" = ").Append(Rate);
        builder.Append(", ").Append(nameof(Duration)).Append(" = ").Append(Duration);
        return true;
    }

    #endregion
}
