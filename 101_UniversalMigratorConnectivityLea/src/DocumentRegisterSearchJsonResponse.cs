/*
 * Wraps the list of document register search results carried in one JSON response. Its
 * hand-written text output, equality, hashing and copy constructor cover its single property after
 * the JsonRecord base.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

internal record DocumentRegisterSearchJsonResponse : JsonRecord
{
    /// <summary>
    /// Null and an empty array are different values here. ImmutableArray equality compares the
    /// underlying array reference, so two responses whose lists hold equal items from separate
    /// arrays are not equal and may hash differently.
    /// </summary>
    public ImmutableArray<DocumentRegisterSearchJson>? DocumentRegisters { get; init; }

    #region Standard Record Members
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("DocumentRegisterSearchJsonResponse");
        sb.Append(" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("DocumentRegisters = ");
        builder.Append(DocumentRegisters.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        return base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<DocumentRegisterSearchJson>?>.Default.GetHashCode(DocumentRegisters);
    }
    public virtual bool Equals(DocumentRegisterSearchJsonResponse? other)
    {
        return (object)this == (object?)other || (base.Equals(other) && EqualityComparer<ImmutableArray<DocumentRegisterSearchJson>?>.Default.Equals(DocumentRegisters, other!.DocumentRegisters));
    }
    protected DocumentRegisterSearchJsonResponse(DocumentRegisterSearchJsonResponse original) : base(original)
    {
        // Copying the struct makes both records share one underlying array, which neither can
        // change.
        this.DocumentRegisters = original.DocumentRegisters;
        return;
    }
    public DocumentRegisterSearchJsonResponse()
    {
    }
    #endregion Standard Record Members
}
