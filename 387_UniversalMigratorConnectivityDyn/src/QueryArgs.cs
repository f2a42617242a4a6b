/*
 * Immutable query options record holding an optional filter text and an optional page size. Value
 * equality, hashing, copying and text output all combine the base record's members with these two.
 * Instances are built with init setters or copied with with-expressions.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public record QueryArgs : DisplayRecord
{
    public string? Where
    {
        get;
        init;
    }
    public int? PageSize
    {
        get;
        init;
    }

    /// <summary>
    /// Appends both values to the debugger display after whatever the base builder contributes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Where, nameof(Where))
            .Data.AddExpression(PageSize, nameof(PageSize));
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("QueryArgs");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// The base members come first, with a comma only if the base wrote any. This method always
    /// returns true, so ToString puts a space before the closing brace. A null Where or PageSize
    /// prints as nothing after the equals sign.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Where");
        builder.Append(" = ");
        builder.Append((object)Where);
        builder.Append(", ");
        builder.Append("PageSize");
        builder.Append(" = ");
        builder.Append(PageSize.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Folds the base hash with each field's hash by multiplying by a fixed constant and
        // adding, so the field order affects the result.
        return (((base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Where)) * -1521134295) + EqualityComparer<int?>.Default.GetHashCode(PageSize);
    }

    public virtual bool Equals(QueryArgs? other)
    {
        // The same reference short-circuits to true; otherwise base equality must hold and both
        // fields must match.
        return (object)this == other || (base.Equals((DisplayRecord?)other) && EqualityComparer<string?>.Default.Equals(Where, other.Where) && EqualityComparer<int?>.Default.Equals(PageSize, other.PageSize));
    }
    /// <summary>
    /// With-expressions use this copy constructor, which copies base state and then both fields.
    /// </summary>
    protected QueryArgs(QueryArgs original) : base(original)
    {
        Where = original.Where;
        PageSize = original.PageSize;
    }

    public QueryArgs() : base()
    {
    }
}
