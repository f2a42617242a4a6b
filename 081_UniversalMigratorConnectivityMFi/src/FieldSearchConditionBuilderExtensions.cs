/*
 * Fluent steps that turn a field-only builder into a finished FieldSearchCondition. Each operator
 * method passes one shared ISearchOperators instance to WithOperator, which gives a
 * FieldSearchConditionBuilder2. Each Value overload then wraps its input with the matching
 * ISearchValues.Create and hands it to the ISearchValue overload, which assembles the condition.
 * No step changes its input record, so one builder can seed several conditions.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public static class FieldSearchConditionBuilderExtensions
{
    /// <summary>
    /// Copies the field into a new second-stage record and leaves the source builder as it is. Any
    /// ISearchOperator is accepted, including ones outside ISearchOperators, but Invert only
    /// recognises the sixteen built-in tokens.
    /// </summary>
    public static FieldSearchConditionBuilder2 WithOperator(this FieldSearchConditionBuilder This, ISearchOperator Operator)
    {
        return new FieldSearchConditionBuilder2()
        {
            Field = This.Field,
            Operator = Operator,
        };
    }

    /// <summary>
    /// Positive comparisons. Each one just picks the shared operator instance; for example,
    /// IsLessThan pairs the field with the "&lt;" token.
    /// </summary>
    public static FieldSearchConditionBuilder2 IsEqualTo(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsEqualTo);
    public static FieldSearchConditionBuilder2 IsLessThan(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsLessThan);
    public static FieldSearchConditionBuilder2 IsLessThanOrEqualTo(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsLessThanOrEqualTo);
    public static FieldSearchConditionBuilder2 IsGreaterThan(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsGreaterThan);
    public static FieldSearchConditionBuilder2 IsGreaterThanOrEqualTo(
        this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsGreaterThanOrEqualTo);
    public static FieldSearchConditionBuilder2 Matches(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.Matches);
    public static FieldSearchConditionBuilder2 Contains(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.Contains);
    public static FieldSearchConditionBuilder2 StartsWith(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.StartsWith);

    /// <summary>
    /// Negated counterparts, whose tokens start with "!". These are the operators that Invert maps
    /// the positive ones to, and back.
    /// </summary>
    public static FieldSearchConditionBuilder2 IsNotEqualTo(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsNotEqualTo);
    public static FieldSearchConditionBuilder2 IsNotLessThan(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsNotLessThan);
    public static FieldSearchConditionBuilder2 IsNotLessThanOrEqualTo(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsNotLessThanOrEqualTo);
    public static FieldSearchConditionBuilder2 IsNotGreaterThan(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsNotGreaterThan);
    public static FieldSearchConditionBuilder2 IsNotGreaterThanOrEqualTo(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.IsNotGreaterThanOrEqualTo);
    public static FieldSearchConditionBuilder2 DoesNotMatch(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.DoesNotMatch);
    public static FieldSearchConditionBuilder2 DoesNotContain(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.DoesNotContain);
    public static FieldSearchConditionBuilder2 DoesNotStartsWith(this FieldSearchConditionBuilder This)
        => This.WithOperator(ISearchOperators.DoesNotStartsWith);

    /// <summary>
    /// C# picks one of these typed overloads by the argument's static type. Value(5) takes the int
    /// overload and yields an IntSearchValue, 5L yields a LongSearchValue, 1.5 a DoubleSearchValue,
    /// 1.5f a FloatSearchValue and 1.5m a DecimalSearchValue. The created record then converts to
    /// ISearchValue and reaches the final overload.
    /// </summary>
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        string Input)
        => Value(This, ISearchValues.Create(Input));
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        bool Input)
        => Value(This, ISearchValues.Create(Input));
    /// <summary>
    /// An ImmutableArray of long values becomes a LookupSearchValue.
    /// </summary>
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        System.Collections.Immutable.ImmutableArray<long> Input)
        => Value(This, ISearchValues.Create(Input));
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        DateTime Input)
        => Value(This, ISearchValues.Create(Input));
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        int Input)
        => Value(This, ISearchValues.Create(Input));
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        long Input)
        => Value(This, ISearchValues.Create(Input));
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        double Input)
        => Value(This, ISearchValues.Create(Input));
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        float Input)
        => Value(This, ISearchValues.Create(Input));
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        decimal Input)
        => Value(This, ISearchValues.Create(Input));

    /// <summary>
    /// Final step that every typed overload funnels into. It copies the field and operator from the
    /// second-stage builder and adds the given value.
    /// </summary>
    public static FieldSearchCondition Value(
        this FieldSearchConditionBuilder2 This,
        ISearchValue Value)
    {
        return new FieldSearchCondition()
        {
            Field = This.Field,
            Operator = This.Operator,
            Value = Value
        };
    }
}
