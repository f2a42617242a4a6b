/*
 * Abstract base for workspace requests that adds no data of its own to CabinetIdRequest. Its
 * equality, hashing and printing members just pass through to that base, so derived requests build
 * on it.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public abstract record WorkspaceGetOrAddRequest : CabinetIdRequest
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(WorkspaceGetOrAddRequest);
        }
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(@"WorkspaceGetOrAddRequest");
        builder.Append(@" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public virtual bool Equals(WorkspaceGetOrAddRequest other)
    {
        // Adds only a same-reference shortcut. Equality otherwise rests entirely on the
        // CabinetIdRequest comparison.
        return (object)this == (object)other || base.Equals((CabinetIdRequest)other);
    }

    protected WorkspaceGetOrAddRequest(WorkspaceGetOrAddRequest original) : base(original)
    {
    }

    /// <summary>
    /// Being protected, this constructor can only be called by derived records.
    /// </summary>
    protected WorkspaceGetOrAddRequest() : base()
    {
    }
}
