/*
 * Adds a typed Data payload next to the inherited Error. ApiClient deserializes replies into this
 * type, with the expected data record as T, and checks Error first.
 */
using System.Text;

namespace UniversalMigrator.Licensing.Connectivity;

public record ResponseJson<T> : ResponseJson
{
    public T? Data { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).TryAdd(this.Data);

    /// <inheritdoc />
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
        if (base.PrintMembers(builder))
            builder.Append(Strings.RecordStructPartLead);

        builder.Append(Strings.ResponseJsonDataOfTData);

        // Data is appended after the base members, so ToString lists the error before the payload.
        // A null Data appends nothing.
        builder.Append(this.Data);

        return true;
    }
}
