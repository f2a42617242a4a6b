/*
 * Represents one form validation failure as a code and a message. The debugger text puts Code in
 * the type part and Msg in the data part, while the string form, equality and hashing cover both
 * fields after the base record's own.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

/// <summary>
///     Contains single form error data
/// </summary>
public record FormErrorJson : JsonRecord
{
    /// <summary>
    ///     Erroring field code.
    /// </summary>
    public string Code { get; init; }
    /// <summary>
    ///     Provides user-perceivable error description.
    /// </summary>
    public string Msg { get; init; }
    
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Code)
            .Data.Add(Msg);
    }    
    
    #region String representation
    
    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(FormErrorJson));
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
        Builder.Append(nameof(Code));
        Builder.Append(" = ");
        // A null Code or Msg appends nothing, giving for example "Code = , Msg = text".
        Builder.Append(Code);
        Builder.Append(", ");
        Builder.Append(nameof(Msg));
        Builder.Append(" = ");
        Builder.Append(Msg);
        return true;
    }
    
    #endregion
    
    #region Equality members
    
    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds the fields in order: with base hash h, multiplier k and field hashes c and m, the
        // result is (h*k + c)*k + m, and a null string hashes to 0.
        return ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Code)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Msg);
    }

    /// <inheritdoc/>
    public virtual bool Equals(FormErrorJson? other)
    {
        // String comparison here is ordinal and case-sensitive, so codes that differ only in case
        // make the records unequal.
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Code, other.Code) && EqualityComparer<string?>.Default.Equals(Msg, other.Msg);
    }
    
    /// <inheritdoc/>
    protected FormErrorJson(FormErrorJson? original) : base(original)
    {
        Code = original.Code;
        Msg = original.Msg;
    }

    /// <inheritdoc/>
    public FormErrorJson()
    {
    }

    #endregion
}
