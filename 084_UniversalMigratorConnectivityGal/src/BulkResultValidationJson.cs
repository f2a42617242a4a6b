/*
 * Records the validation of a single bulk entry: its identifier, an overall numeric and text
 * result, and the list of individual test outcomes. Values are set once at initialization. The
 * debugger view keys the entry by EntryId, and ToString prints the base members followed by all
 * four values.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Galnonix;

using static Language;

public record BulkResultValidationJson : ResponseJson
{
    private readonly string id = English.null_string;
    /// <summary>
    /// Defaults to the empty immutable list, so TestResponses is non-null unless it is explicitly
    /// initialized to null.
    /// </summary>
    private readonly ImmutableList<BulkResultValidationItemJson> test_responses = ImmutableList<BulkResultValidationItemJson>.Empty;
    private readonly long validation_result;
    private readonly string validation_result_string = English.null_string;

    public string EntryId
    {
        get => id;
        init => id = value;
    }

    public ImmutableList<BulkResultValidationItemJson> TestResponses
    {
        get => test_responses;
        init => test_responses = value;
    }

    public long ValidationResult
    {
        get => validation_result;
        init => validation_result = value;
    }

    public string ValidationResultString
    {
        get => validation_result_string;
        init => validation_result_string = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the identifier is added to the base display; the results appear only in ToString.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(EntryId);
    }

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append(English.bulk_result_validation_type);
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
        if (base.PrintMembers(builder))
        {
            builder.Append(English.base_separator);
        }

        builder.Append(English.entry_id_label);
        builder.Append(EntryId);
        builder.Append(English.test_responses_label);
        // The list goes through StringBuilder.Append(object), which writes whatever the list's own
        // ToString returns rather than formatting each item here.
        builder.Append(TestResponses);
        builder.Append(English.validation_result_label);
        builder.Append(ValidationResult.ToString());
        builder.Append(English.validation_result_string_label);
        builder.Append(ValidationResultString);

        return true;
    }
}
