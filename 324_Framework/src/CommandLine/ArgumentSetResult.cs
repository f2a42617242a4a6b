/*
 * Abstract record base for parsed argument results, with its record members written out by hand:
 * EqualityContract is fixed to this type, and ToString prints a fixed name followed by
 * PrintMembers output in braces. Subclasses expose their values as key/value pairs through Values.
 */
using Framework.Extensions;
using System.Text;

namespace Framework.CommandLine;

public abstract record ArgumentSetResult : DisplayRecord
{
    protected override Type EqualityContract => typeof(ArgumentSetResult);

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append("ArgumentSetResult");

        builder.Append(" { ");

        // A space goes before the closing brace only when PrintMembers reports that it wrote
        // something.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(ArgumentSetResult? other) => (object)this == other || base.Equals(other);

    protected ArgumentSetResult(ArgumentSetResult original) : base(original) { }
    protected ArgumentSetResult() { }

    public abstract IEnumerable<KeyValuePair<string, string>> Values();
}
