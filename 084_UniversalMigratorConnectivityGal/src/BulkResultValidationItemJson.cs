/*
 * Describes one test outcome inside a validation entry as an immutable record whose values are set
 * only through init accessors. The string values default to English.null_string rather than null.
 * The debugger view shows the result text, extra data and override feature, and ToString lists all
 * five values after the base record's members.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Galnonix;

using static Language;

public record BulkResultValidationItemJson : DisplayRecord
{
    private readonly string test_name = English.null_string;
    /// <summary>
    /// Stays at zero when not initialized.
    /// </summary>
    private readonly long test_result;
    private readonly string test_result_string = English.null_string;
    private readonly string extra_data = English.null_string;
    private readonly string override_feature = English.null_string;

    public string TestName
    {
        get => test_name;
        init => test_name = value;
    }

    public long TestResult
    {
        get => test_result;
        init => test_result = value;
    }

    public string TestResultString
    {
        get => test_result_string;
        init => test_result_string = value;
    }

    public string ExtraData
    {
        get => extra_data;
        init => extra_data = value;
    }

    public string OverrideFeature
    {
        get => override_feature;
        init => override_feature = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Puts TestResultString in the type slot and ExtraData in the data slot, and pairs
        // OverrideFeature with the override_uses label as a postfix expression; TestName and
        // TestResult are not shown.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(TestResultString)
            .Data.Add(ExtraData)
            .Postfix.AddExpression(OverrideFeature, English.override_uses);
    }

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append(English.bulk_result_validation_item_type);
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
        // The separator goes in only if the base printed something; this method itself always
        // returns true, so ToString ends with a space before the brace.
        if (base.PrintMembers(builder))
        {
            builder.Append(English.base_separator);
        }

        builder.Append(English.test_name_label);
        builder.Append(TestName);
        builder.Append(English.test_result_label);
        builder.Append(TestResult.ToString());
        builder.Append(English.test_result_string_label);
        builder.Append(TestResultString);
        builder.Append(English.extra_data_label);
        builder.Append(ExtraData);
        builder.Append(English.override_feature_label);
        builder.Append(OverrideFeature);

        return true;
    }
}
