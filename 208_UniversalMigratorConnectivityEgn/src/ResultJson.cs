/*
 * Defines the envelope of a list reply: ResultJson holds the total matching count, and
 * ResultJson<TJson> adds the array of results. Each level's string form, equality and hash chain
 * to the level below, so the generic record prints and compares Count before Results.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

/// <summary>
///     Contains result data for GET request.
/// </summary>
public record ResultJson: JsonRecord
{
    /// <summary>
    ///     Total count of items matching the query.
    /// </summary>
    public long Count { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Count, nameof(Count));
    }
    
    
    #region String representation
    
    /// <inheritdoc />
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(ResultJson));
        Builder.Append(": {");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if(base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }
        Builder.Append(nameof(Count));
        Builder.Append(" = ");
        Builder.Append(Count.ToString());
        return true;
    }
    
    #endregion
    
    #region Equality members
    
    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Count);
    }

    /// <inheritdoc />
    public virtual bool Equals(ResultJson? other)
    {
        // Count is a plain long, so an instance that never had it set compares as 0.
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<long>.Default.Equals(Count, other.Count);
    }
    
    /// <inheritdoc />
    protected ResultJson(ResultJson? original) : base(original)
    {
        Count = original.Count;
    }

    /// <inheritdoc />
    public ResultJson()
    {
    }

    #endregion
}

/// <summary>
///     Contains result data for GET request with results.
/// </summary>
/// <typeparam name="TJson">
///     Type of result.
/// </typeparam>
public record ResultJson<TJson>: ResultJson
{
    /// <summary>
    ///     Array of results.
    /// </summary>
    public ImmutableArray<TJson>? Results { get; init; }
    
    #region String representation
    
    /// <inheritdoc />
    public override string ToString()
    {
        var Builder = new StringBuilder();
        // nameof drops type arguments, so every ResultJson<TJson> prints under the plain name, for
        // example "ResultJson: {Count = 3, Results = ... }" when the base writes nothing.
        Builder.Append(nameof(ResultJson));
        Builder.Append(": {");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if(base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }
        Builder.Append(nameof(Results));
        Builder.Append(" = ");
        // A null Results prints as nothing, because an empty nullable returns an empty string from
        // ToString.
        Builder.Append(Results.ToString());
        return true;
    }
    
    #endregion
    
    #region Equality members
    
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Count is already folded in by the base hash, so with ResultJson's hash b, results hash r
        // and the shared multiplier k this gives b*k + r; r depends on the array reference, not on
        // its items.
        return base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<TJson>?>.Default.GetHashCode(Results);
    }

    /// <inheritdoc />
    public virtual bool Equals(ResultJson<TJson>? other)
    {
        // The base check covers Count, so two replies match only if their counts match and they
        // either hold the same underlying array or both have none.
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<ImmutableArray<TJson>?>.Default.Equals(Results, other.Results);
    }
    
    /// <inheritdoc />
    protected ResultJson(ResultJson<TJson>? original) : base(original)
    {
        Results = original.Results;
    }

    /// <inheritdoc />
    public ResultJson()
    {
    }

    #endregion
}
