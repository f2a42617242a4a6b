using System.Text;

namespace UniversalMigrator.Licensing.Connectivity;

/// <summary>A JSON object from the server and client communications.</summary>
public record ErrorJson : DisplayRecord
{
    /// <summary>The error code, if any.</summary>
    public string Code { get; init; }

    /// <summary>The details of the issue, if any.</summary>
    public string Details { get; init; }

    /// <summary>The message for the issue, if any.</summary>
    public string Message { get; init; }

    /// <summary>
    /// The debugger view shows the code as the identifier and the message as data. Details appear
    /// only in ToString.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Code).Data.Add(this.Message);

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder StringBuilder = new StringBuilder();

        StringBuilder.Append(Strings.ErrorJson);

        StringBuilder.Append(Strings.RecordStructStart);

        if (PrintMembers(StringBuilder)) StringBuilder.Append(' ');

        StringBuilder.Append('}');

        return StringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base wrote members, so the text never starts with a
        // stray separator.
        if (base.PrintMembers(builder))
            builder.Append(Strings.RecordStructPartLead);

        builder.Append(Strings.ErrorJsonCode);

        builder.Append(this.Code);

        builder.Append(Strings.ErrorJsonDetails);

        builder.Append(this.Details);

        builder.Append(Strings.ErrorJsonMessage);

        builder.Append(this.Message);

        // Always returns true, because the code, details and message labels are always written,
        // even when the values are null.
        return true;
    }
}
