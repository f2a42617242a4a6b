/*
 * Holds the counters and per-entry validation results of a bulk submission as a mutable record
 * built on ResponseJson. Its debugger summary shows only four of the counters. ToString writes
 * every counter and the validation list through PrintMembers, which writes the base record's
 * members first.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Galnonix;

using static Language;

public record BulkResultJson : ResponseJson
{
    /// <summary>
    /// Every counter starts at zero, and each property reads and writes its backing field directly
    /// with no range check, so negative or inconsistent totals are stored as given.
    /// </summary>
    private long received = 0;
    private long rejected = 0;
    private long admin_override = 0;
    private long user_override = 0;
    private long skipped = 0;
    private long success = 0;
    /// <summary>
    /// Starts as the shared empty list rather than null, so a result with no validations can still
    /// be printed and enumerated.
    /// </summary>
    private ImmutableList<BulkResultValidationJson> validation_results = ImmutableList<BulkResultValidationJson>.Empty;
    private long warnings = 0;

    public long Received
    {
        get => received;
        set => received = value;
    }

    public long Rejected
    {
        get => rejected;
        set => rejected = value;
    }

    public long RequireAdminOverride
    {
        get => admin_override;
        set => admin_override = value;
    }

    public long RequireUserOverride
    {
        get => user_override;
        set => user_override = value;
    }

    public long Skipped
    {
        get => skipped;
        set => skipped = value;
    }

    public long Success
    {
        get => success;
        set => success = value;
    }

    public ImmutableList<BulkResultValidationJson> Validations
    {
        get => validation_results;
        set => validation_results = value;
    }

    public long Warnings
    {
        get => warnings;
        set => warnings = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds to the base builder the success, rejected, skipped and warnings counts, in that
        // order; the received count and both override counts stay out of the debugger view.
        return base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(Success, English.summaries)
            .Data.AddCount(Rejected, English.rejections)
            .Data.AddCount(Skipped, English.skips)
            .Data.AddCount(Warnings, English.warnings);
    }

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append(English.bulk_result_type);
        Result.Append(English.open_initializer);
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(Result))
        {
            Result.Append(" ");
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is appended only when the base wrote members, so nothing dangles when the
        // base has none.
        if (base.PrintMembers(builder))
        {
            builder.Append(English.base_separator);
        }

        builder.Append(English.received_label);
        builder.Append(Received.ToString());
        builder.Append(English.rejected_label);
        builder.Append(Rejected.ToString());
        builder.Append(English.admin_override_label);
        builder.Append(RequireAdminOverride.ToString());
        builder.Append(English.user_override_label);
        builder.Append(RequireUserOverride.ToString());
        builder.Append(English.skipped_label);
        builder.Append(Skipped.ToString());
        builder.Append(English.success_label);
        builder.Append(Success.ToString());
        builder.Append(English.validations_want);
        builder.Append(Validations);
        builder.Append(English.warnings_want);
        builder.Append(Warnings.ToString());

        return true;
    }
}
