/*
 * Record holding the parsed parent process ID, with its record members written by hand so that
 * ToString, equality and hashing include ParentProcessId and use this type's name.
 */
using Framework.Extensions;
using System.Text;

namespace Framework.CommandLine;

public record ParentProcessCommandLineArgumentSetParserResult : ArgumentSetResult
{
    protected override Type EqualityContract => typeof(ParentProcessCommandLineArgumentSetParserResult);

    public int ParentProcessId { get; init; }

    /// <summary>
    /// The ID is reported as its decimal string under the key ParentProcessId.
    /// </summary>
    public override IEnumerable<KeyValuePair<string, string>> Values()
    {
        return new Dictionary<string, string>
        {
            { "ParentProcessId", ParentProcessId.ToString() },
        };
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(nameof(ParentProcessCommandLineArgumentSetParserResult));
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// A comma is added only if the base wrote members; the ID is always appended and true
    /// returned, so with no base members an ID of 42 prints as
    /// ParentProcessCommandLineArgumentSetParserResult { ParentProcessId = 42 }.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(ParentProcessId)} = {ParentProcessId.ToString()}");

        return true;
    }

    /// <summary>
    /// Multiplies the base hash by a fixed constant and adds the ID's hash, so records that are
    /// equal under Equals hash alike.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<int>.Default.GetHashCode(ParentProcessId);

    public virtual bool Equals(ParentProcessCommandLineArgumentSetParserResult? other) => (object)this == other || base.Equals(other) && EqualityComparer<int>.Default.Equals(ParentProcessId, other.ParentProcessId);

    protected ParentProcessCommandLineArgumentSetParserResult(ParentProcessCommandLineArgumentSetParserResult original) : base(original)
    {
        ParentProcessId = original.ParentProcessId;
    }

    public ParentProcessCommandLineArgumentSetParserResult() { }
}
