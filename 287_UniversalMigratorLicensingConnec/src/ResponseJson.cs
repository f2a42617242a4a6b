using System.Text;

namespace UniversalMigrator.Licensing.Connectivity;

/// <summary>A JSON object from the server and client communications.</summary>
public record ResponseJson : DisplayRecord
{
    /// <summary>An <see cref="ErrorJson"/> if an error is included from the server.</summary>
    public ErrorJson? Error { get; init; }

    /// <inheritdoc/>
    public override string ToString()
    {
        StringBuilder StringBuilder = new StringBuilder();

        StringBuilder.Append(Strings.ResponseJson);

        StringBuilder.Append(Strings.RecordStructStart);

        if (PrintMembers(StringBuilder)) StringBuilder.Append(' ');

        StringBuilder.Append('}');

        return StringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base produced output.
        if (base.PrintMembers(builder))
            builder.Append(Strings.RecordStructPartLead);

        builder.Append(Strings.ResponseJsonError);

        // A null error appends nothing after its label.
        builder.Append(this.Error);

        // True because the error label is always written.
        return true;
    }
}
