/*
 * Models a search query as a tree of records, each rendering its own text. And, Or and Not combine
 * child criteria through SearchStrings. Binary operators join two SearchValue operands around a
 * comparison symbol. Calling GetText on the outermost criteria recurses through the tree to give
 * the whole query text, and that text also feeds the debugger display.
 */
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Google;

public abstract record SearchText : DisplayRecord {
    public abstract string GetText();
    /// <summary>
    /// Adds the rendered query text to the base debugger display, so a record shows its query when
    /// inspected.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(GetText());
}

public abstract record SearchCriteria : SearchText;

public record AndSearchCriteria : SearchCriteria {
    public required ImmutableArray<SearchCriteria> Values { get; init; }
    /// <summary>
    /// Each child renders recursively before SearchStrings joins the results, so nested groups
    /// render inside out.
    /// </summary>
    public override string GetText() => SearchStrings.And(Values.Select(x => x.GetText()));
}
public record OrSearchCriteria : SearchCriteria {
    public required ImmutableArray<SearchCriteria> Values { get; init; }
    public override string GetText() => SearchStrings.Or(Values.Select(x => x.GetText()));
}
public record NotSearchCriteria : SearchCriteria {
    public required SearchCriteria Value { get; init; }
    public override string GetText() => SearchStrings.Not(Value.GetText());
}

public abstract record BinarySearchOperator : SearchCriteria {
    public required SearchValue Left { get; init; }
    public required SearchValue Right { get; init; }

    protected abstract string GetOperator();

    /// <summary>
    /// Single spaces separate the parts: with the greater-than subclass, Left text a and Right text
    /// b give "a &gt; b".
    /// </summary>
    public override string GetText() => $"{Left.GetText()} {GetOperator()} {Right.GetText()}";
}
public record LessThanSearchOperator : BinarySearchOperator {
    protected override string GetOperator() => "<";
}
public record LessThanOrEqualToSearchOperator : BinarySearchOperator {
    protected override string GetOperator() => "<=";
}
public record GreaterThanSearchOperator : BinarySearchOperator {
    protected override string GetOperator() => ">";
}
public record GreaterThanOrEqualToSearchOperator : BinarySearchOperator {
    protected override string GetOperator() => ">=";
}
public record EqualToSearchOperator : BinarySearchOperator {
    protected override string GetOperator() => "=";
}
