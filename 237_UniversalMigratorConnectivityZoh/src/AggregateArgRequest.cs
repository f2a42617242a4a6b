/*
 * Combines several ArgRequest objects into one, so a caller can pass a single request that fills
 * query parameters from all of them and prints them in the record text form.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;

public record AggregateArgRequest : ArgRequest
{
    /// <summary>
    /// Only derived types can read it. It defaults to an empty array, so FillParameters loops zero
    /// times when nothing is set.
    /// </summary>
    public ImmutableArray<ArgRequest> Args { protected get; init; } = ImmutableArray<ArgRequest>.Empty;

    public override void FillParameters(IDictionary<string, string> Parameters)
    {
        // Base parameters go in first, then each child in array order, so every child runs after
        // the base.
        base.FillParameters(Parameters);

        foreach (ArgRequest arg in Args)
        {
            arg.FillParameters(Parameters);
        }
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("AggregateArgRequest");
        builder.Append(" {");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Args));
        builder.Append(" = ");
        builder.Append(Args.ToString());

        return true;
    }
}
