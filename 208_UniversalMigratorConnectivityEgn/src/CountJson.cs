/*
 * Holds an optional count read from an API response and gives it debugger text, a string form,
 * equality and a hash, each step first delegating to the base record and then adding Count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

/// <summary>
///     Contains simple count for resources in response.
/// </summary>
public record CountJson : JsonRecord
{
    /// <summary>
    ///     Count of resources found in response.
    /// </summary>
    public long? Count { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Count, nameof(Count));
    }

    #region String representation
    
    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(CountJson));
        Builder.Append(": {");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }
        Builder.Append(nameof(Count));
        Builder.Append(" = ");
        // A null Count prints as nothing, because an empty nullable returns an empty string from
        // ToString; with Count 5 and a base that writes nothing, ToString gives "CountJson: {Count
        // = 5 }".
        Builder.Append(Count.ToString());
        return true;
    }
    
    #endregion
    
    #region Equality members
    
    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Mixes the base hash with Count's hash by multiply-and-add; a null Count hashes to 0, so
        // otherwise equal records with a null Count hash alike.
        return base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Count);
    }

    /// <inheritdoc/>
    public virtual bool Equals(CountJson? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<long?>.Default.Equals(Count, other.Count);
    }
    
    /// <inheritdoc/>
    protected CountJson(CountJson? original) : base(original)
    {
        Count = original.Count;
    }

    /// <inheritdoc/>
    public CountJson()
    {
    }

    #endregion
}
