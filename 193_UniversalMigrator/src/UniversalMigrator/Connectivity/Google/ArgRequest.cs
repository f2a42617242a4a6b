/*
 * Request arguments that each turn into name and value pairs through GetArgs. The base record
 * yields none, an aggregate concatenates its children's pairs in order, and value-carrying records
 * pair a fixed or supplied name with the text GetStringValue makes from Value. Every ToString
 * override prints its own type name and then the PrintMembers chain, where each level appends its
 * members after its base's, separated by a comma.
 */
#region

using System.Collections.Immutable;
using System.Text;

#endregion

namespace UniversalMigrator.Connectivity.Google;

public record ArgRequest : DisplayRecord
{
    /// <summary>
    /// Yields nothing, so any argument record that does not override this adds no pairs to a
    /// request.
    /// </summary>
    public virtual IEnumerable<(string Name, string Value)> GetArgs()
    {
        yield break;
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(ArgRequest));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }
}

/// <summary>
/// Adds no members and inherits the empty GetArgs, so it contributes no pairs.
/// </summary>
internal sealed record NoneArgRequest : ArgRequest
{
    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(NoneArgRequest));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }
}

internal record AggregateArgRequest : ArgRequest
{
    public required ImmutableArray<ArgRequest> Values { get; init; }

    /// <summary>
    /// Flattens the children lazily in array order and keeps repeated names, so two
    /// DriveIdArgRequest children yield two driveId pairs.
    /// </summary>
    public override IEnumerable<(string Name, string Value)> GetArgs()
    {
        return Values.SelectMany(x => x.GetArgs());
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(AggregateArgRequest));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(Values)} = ");
        builder.Append(Values.ToString());

        return true;
    }
}

public abstract record ValueArgRequest<TValue> : ArgRequest
{
    /// <summary>
    /// TValue? on an unconstrained generic makes Value nullable only for reference types; for long
    /// it stays a plain long.
    /// </summary>
    public required TValue? Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
    }

    /// <summary>
    /// Returns null when Value is null, so the pair's value is null rather than empty; a long Value
    /// of 50 gives "50".
    /// </summary>
    protected virtual string GetStringValue()
    {
        return Value?.ToString();
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(ValueArgRequest<TValue>));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }

    /// <summary>
    /// Appends Value after whatever the base printed; if the base prints nothing, only "Value =
    /// ..." appears between the braces.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(Value)} = ");
        builder.Append(Value);

        return true;
    }
}

public record CustomArgRequest<TValue> : ValueArgRequest<TValue>
{
    public required string Name { get; init; }

    /// <summary>
    /// Uses the caller-given Name, so CustomArgRequest&lt;int&gt; { Name = "q", Value = 5 } yields
    /// the pair ("q", "5").
    /// </summary>
    public override IEnumerable<(string Name, string Value)> GetArgs()
    {
        yield return (Name, GetStringValue());
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Builds the base display, which adds Value, then calls Clear before adding Name and Value
        // together as one name-value entry.
        return base.GetDebuggerDisplayBuilder(Builder).Clear().Data.AddNameValue(Name, Value);
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(CustomArgRequest<>));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }

    /// <summary>
    /// Name is printed after Value, so the record above reads "Value = 5, Name = q".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(Name)} = ");
        builder.Append(Name);

        return true;
    }
}

/// <summary>
/// Sends the drive id under the fixed argument name driveId.
/// </summary>
public record DriveIdArgRequest : ValueArgRequest<string>
{
    public override IEnumerable<(string Name, string Value)> GetArgs()
    {
        yield return ("driveId", GetStringValue());
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(DriveIdArgRequest));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }
}

/// <summary>
/// Sends the page size under the fixed name pageSize; a value of 100 yields ("pageSize", "100").
/// </summary>
public record PageSizeArgRequest : ValueArgRequest<long>
{
    public override IEnumerable<(string Name, string Value)> GetArgs()
    {
        yield return ("pageSize", GetStringValue());
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(PageSizeArgRequest));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }
}
