/*
 * Models query arguments as small immutable records that each yield name-value pairs: single
 * values such as cursor, limit, skip and take, a sort order, an empty request, and an And that
 * concatenates others. The ArgRequests factory builds them. ToDictionary flattens any set into the
 * dictionary that endpoints turn into URLs, keeping the first value for each name. Each record
 * overrides ToString and PrintMembers to print its own type name and fields.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Connectivity.Cal;

public static class ArgRequests
{
    /// <summary>
    /// Wraps the inputs in one And, flattens their pairs in order and drops later pairs whose name
    /// was already seen. For example, skip 0 followed by skip 100 leaves skip = 0. Null entries are
    /// removed by And.
    /// </summary>
    public static Dictionary<string, string> ToDictionary
    (
        params IEnumerable<IArgRequest> This
    ) => And(This)
        .GetArgs()
        .DistinctBy(x => x.Item1)
        .ToDictionary();

    public static IArgRequest None() => new NoneArgRequest();

    /// <summary>
    /// Returns null for a blank value, so no cursor arg is sent; And drops such nulls, so callers
    /// can pass the result straight in.
    /// </summary>
    public static IArgRequest Cursor(string Value)
    {
        IArgRequest Result = null;
        if (Value.IsNotBlank())
        {
            Result = new CursorArgRequest { Value = Value };
        }
        return Result;
    }

    /// <summary>
    /// Shorthand for a limit of 50.
    /// </summary>
    public static IArgRequest Limit() => Limit(50);

    public static IArgRequest Limit(long Value) => new LimitArgRequest { Value = Value };

    public static IArgRequest Skip(long Value) => new SkipArgRequest { Value = Value };

    public static IArgRequest Take(long Value) => new TakeArgRequest { Value = Value };

    /// <summary>
    /// A null sequence becomes empty and null members are filtered out. The array is wrapped as an
    /// ImmutableArray without another copy, and the pair order follows the argument order.
    /// </summary>
    public static IArgRequest And(params IEnumerable<IArgRequest> Args) => new AndArgRequest
    {
        Values = ImmutableCollectionsMarshal.AsImmutableArray(Args
            .EmptyIfNull()
            .WhereIsNotNull()
            .ToArray())
    };

    /// <summary>
    /// Defaults to newest first, unlike SortBy, where a missing direction means ascending.
    /// </summary>
    public static IArgRequest SortByCreated(bool Ascending = false) => SortBy("createdAt", Ascending);

    public static IArgRequest SortBy(string SortBy, bool? Ascending = null) => new SortByArgRequest
    {
        SortBy = SortBy,
        Ascending = Ascending ?? true
    };
}

public record SortByArgRequest : ArgRequest
{
    public required string SortBy { get; init; }

    public required bool Ascending { get; init; }

    /// <summary>
    /// Sends the field name itself as the parameter name, with asc or desc as its value; for
    /// example, SortByCreated() yields (createdAt, desc).
    /// </summary>
    public override IEnumerable<(string, string)> GetArgs()
    {
        var Order = Ascending
            ? "asc"
            : "desc";
        yield return (SortBy, Order);
    }

    /// <summary>
    /// When the base prints no members, this gives SortByArgRequest {SortBy = createdAt, Ascending
    /// = False }, with no space after the opening brace.
    /// </summary>
    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(SortByArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

    /// <summary>
    /// Adds a comma only if the base wrote something, and returns true because this record always
    /// writes its two fields.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(SortBy)} = ");
        builder.Append(SortBy);
        builder.Append($", {nameof(Ascending)} = ");
        builder.Append(Ascending.ToString());
        return true;
    }
}

/// <summary>
/// Base of the argument records: subclasses supply GetArgs, and each one overrides ToString to
/// print its own type name before its members.
/// </summary>
public abstract record ArgRequest : DisplayRecord, IArgRequest
{
    public abstract IEnumerable<(string, string)> GetArgs(); 

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(ArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}

/// <summary>
/// Yields no pairs, so adding it to an And changes nothing; GetQuery uses it when no request is
/// given.
/// </summary>
public record NoneArgRequest : ArgRequest
{
    public override IEnumerable<(string, string)> GetArgs() => [];

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(NoneArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}

/// <summary>
/// One name-value pair: subclasses give the name, and the Value is formatted with string
/// interpolation, so a long 150 becomes "150".
/// </summary>
public abstract record ValueArgRequest<T> : ArgRequest
{
    protected abstract string GetName();

    public required T Value { get; init; }

    protected virtual string GetValue() => $"{Value}";

    public override IEnumerable<(string, string)> GetArgs()
    {
        yield return (GetName(), GetValue());
    }

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(ValueArgRequest<T>)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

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

/// <summary>
/// Value is the cursor string, which is non-blank when built through ArgRequests.Cursor.
/// </summary>
public record CursorArgRequest : ValueArgRequest<string>
{
    protected override string GetName() => "cursor";

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(CursorArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}

public record LimitArgRequest : ValueArgRequest<long>
{
    protected override string GetName() => "limit";

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(LimitArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}

public record SkipArgRequest : ValueArgRequest<long>
{
    protected override string GetName() => "skip";

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(SkipArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}

public record TakeArgRequest : ValueArgRequest<long>
{
    protected override string GetName() => "take";

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(TakeArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}

/// <summary>
/// GetArgs concatenates the children's pairs in order without removing duplicates; duplicates are
/// removed only in ToDictionary.
/// </summary>
public record AndArgRequest : ArgRequest
{
    public required ImmutableArray<IArgRequest> Values { get; init; }

    public override IEnumerable<(string, string)> GetArgs()
    {
        return Values.SelectMany(x => x.GetArgs());
    }

    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append($"{nameof(AndArgRequest)} {{");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }
        Result.Append('}');
        return Result.ToString();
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
