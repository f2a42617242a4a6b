/*
 * Carries the request string that ApiClient posts to the license path, and formats it for the
 * debugger and in record style for ToString.
 */
using System.Text;

namespace UniversalMigrator.Licensing.Connectivity;

public record LicenseRequestJson : RequestJson
{
    /// <summary>
    /// Sent as the request body. ApiClient fills it from the caller's string without checking its
    /// format.
    /// </summary>
    public string Request { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Request);

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder StringBuilder = new StringBuilder();

        StringBuilder.Append(Strings.LicenseRequestJson);

        StringBuilder.Append(Strings.RecordStructStart);

        if (PrintMembers(StringBuilder)) StringBuilder.Append(' ');

        StringBuilder.Append('}');

        return StringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // PrintMembers always returns true, so ToString always adds a space before the closing
        // brace.
        if (base.PrintMembers(builder))
            builder.Append(Strings.RecordStructPartLead);

        builder.Append(Strings.LicenseRequestJsonRequest);

        builder.Append(this.Request);

        return true;
    }
}
