/*
 * Holds the data part of a license reply, which is the list of license strings the server
 * returned. ApiClient.GetLicenseAsync reduces these to distinct, non-blank entries. The record
 * prints itself in record style for the debugger and for ToString.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Licensing.Connectivity;

/// <summary>A JSON object from the server and client communications.</summary>
public record LicenseResponseDataJson : DataJson
{
    /// <summary>
    /// Defaults to an empty list, so a reply whose data leaves out this property yields no entries
    /// instead of null.
    /// </summary>
    public ImmutableList<string> Responses { get; init; } = ImmutableList<string>.Empty;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Responses);

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder StringBuilder = new StringBuilder();

        StringBuilder.Append(Strings.LicenseResponseDataJson);

        StringBuilder.Append(Strings.RecordStructStart);

        if (PrintMembers(StringBuilder)) StringBuilder.Append(' ');

        StringBuilder.Append('}');

        return StringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(Strings.RecordStructPartLead);

        builder.Append(Strings.LicenseResponseDataJsonResponses);

        // Append(object) uses the list's own ToString, so the individual entries are not written
        // out here.
        builder.Append(this.Responses);

        return true;
    }
}
