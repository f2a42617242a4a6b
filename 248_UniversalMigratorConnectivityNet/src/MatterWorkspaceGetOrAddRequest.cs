/*
 * Extends WorkspaceGetOrAddRequest with two strings, ClientKey and MatterKey, serialized as
 * "clientKey" and "matterKey". It declares its own ClientKey instead of deriving from
 * ClientWorkspaceGetOrAddRequest, and reports its own EqualityContract. Every record member
 * handles the base part first and then both keys in that order.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record MatterWorkspaceGetOrAddRequest : WorkspaceGetOrAddRequest
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(MatterWorkspaceGetOrAddRequest);
        }
    }

    [JsonPropertyName("clientKey")]
    public string ClientKey { get; init; }

    [JsonPropertyName("matterKey")]
    public string MatterKey { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds both keys to the display's Data section as one collection, with the client key
        // first.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add([ClientKey, MatterKey]);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(@"MatterWorkspaceGetOrAddRequest");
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
        builder.Append(@", MatterKey = ");
        builder.Append((object)(MatterKey));
        return true;
    }

    public override int GetHashCode()
    {
        // Computes (h * -1521134295 + hash(ClientKey)) * -1521134295 + hash(MatterKey). Swapping
        // the two key values therefore changes the result, and a null key contributes 0.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientKey)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MatterKey);
    }

    public virtual bool Equals(MatterWorkspaceGetOrAddRequest other)
    {
        // Both keys must match ordinally after the base request matches. A request with the same
        // matter key under a different client key is a different value.
        return (object)this == (object)other || (base.Equals((WorkspaceGetOrAddRequest)other) && EqualityComparer<string>.Default.Equals(ClientKey, other.ClientKey) && EqualityComparer<string>.Default.Equals(MatterKey, other.MatterKey));
    }

    protected MatterWorkspaceGetOrAddRequest(MatterWorkspaceGetOrAddRequest original) : base(original)
    {
        ClientKey = original.ClientKey;
        MatterKey = original.MatterKey;
    }

    public MatterWorkspaceGetOrAddRequest() : base()
    {
        // Both keys start null and stay null unless an initializer or JSON sets them, because this
        // constructor does not check them.
        ClientKey = (string)(null!);
        MatterKey = (string)(null!);
    }
}
