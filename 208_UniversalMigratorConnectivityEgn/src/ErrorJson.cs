/*
 * Models an error reply as a list of form validation errors and supplies its debugger text, string
 * form, equality and hash, each layered on the base record's version.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

/// <summary>
///     Contains error response form Egnyte API.
/// </summary>
public record ErrorJson : JsonRecord
{
    /// <summary>
    ///     List of form validation errors.
    /// </summary>
    public ImmutableArray<FormErrorJson>? FormErrors { get; init; }
    
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddCount(FormErrors, nameof(FormErrors));
    }
    
    #region String representation
    
    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(ErrorJson));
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
        Builder.Append(nameof(FormErrors));
        Builder.Append(" = ");
        // An absent list prints as nothing, because a nullable with no value returns an empty
        // string from ToString.
        Builder.Append(FormErrors.ToString());
        return true;
    }
    
    #endregion
    
    #region Equality members
    
    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // ImmutableArray equality and hashing go by the underlying array reference, so two replies
        // with the same errors in separately built arrays are unequal and usually hash
        // differently.
        return base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<FormErrorJson>?>.Default.GetHashCode(FormErrors);
    }

    /// <inheritdoc/>
    public virtual bool Equals(ErrorJson? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<ImmutableArray<FormErrorJson>?>.Default.Equals(FormErrors, other.FormErrors);
    }
    
    /// <inheritdoc/>
    protected ErrorJson(ErrorJson? original) : base(original)
    {
        // Runs when the record is cloned, as by a with expression; the copy shares the same array.
        FormErrors = original.FormErrors;
    }

    /// <inheritdoc/>
    public ErrorJson()
    {
    }

    #endregion
}
