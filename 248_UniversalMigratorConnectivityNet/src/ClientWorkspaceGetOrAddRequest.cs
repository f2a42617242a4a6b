/*
 * Extends WorkspaceGetOrAddRequest with one string, ClientKey, which is written to JSON as
 * "clientKey". Equality, hashing, printing and the copy used by with-expressions each handle the
 * base record first and then ClientKey, so base state and this field always travel together.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record ClientWorkspaceGetOrAddRequest : WorkspaceGetOrAddRequest
{
    /// <summary>
    /// Returns this record's own type for record equality, so a ClientWorkspaceGetOrAddRequest can
    /// be told apart from other records derived from the same base.
    /// </summary>
    protected override Type EqualityContract
    {
        get
        {
            return typeof(ClientWorkspaceGetOrAddRequest);
        }
    }

    [JsonPropertyName("clientKey")]
    public string ClientKey { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ClientKey);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(@"ClientWorkspaceGetOrAddRequest");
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
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"ClientKey = ");
        builder.Append((object)(ClientKey));
        return true;
    }

    public override int GetHashCode()
    {
        // Folds ClientKey into the base hash. With base hash h and key hash k, the result is h *
        // -1521134295 + k, and int overflow wraps in the default unchecked context. A null key
        // hashes as 0.
        return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientKey);
    }

    public virtual bool Equals(ClientWorkspaceGetOrAddRequest other)
    {
        return (object)this == (object)other || (base.Equals((WorkspaceGetOrAddRequest)other) && EqualityComparer<string>.Default.Equals(ClientKey, other.ClientKey));
    }

    protected ClientWorkspaceGetOrAddRequest(ClientWorkspaceGetOrAddRequest original) : base(original)
    {
        ClientKey = original.ClientKey;
    }

    public ClientWorkspaceGetOrAddRequest() : base()
    {
        ClientKey = (string)(null!);
    }
}
