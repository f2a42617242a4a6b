/*
 * Defines the client record as a JsonBase closed over string, ClientJsonAttributes and
 * ClientJsonRelationships, adding no members. Printing, hashing and equality all defer to the
 * base, and instances differ only through the record's own type contract.
 */
#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Connectivity.CasePeer;

public record ClientJson: JsonBase<string, ClientJsonAttributes, ClientJsonRelationships>, IEquatable<ClientJson>
{
    /// <summary>
    /// Identifies ClientJson as the type that record equality compares against.
    /// </summary>
    protected override Type EqualityContract
    {
        get
        {
            return typeof (ClientJson);
        }
    }

    public override string ToString()
    {
        global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder();
        stringBuilder.Append(nameof (ClientJson));
        stringBuilder.Append(" { ");
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// With no members of its own, two ClientJson instances are equal exactly when the base
    /// comparison says so.
    /// </summary>
    public virtual bool Equals(ClientJson? other)
    {
        if ((object) this == (object) other)
            return true;
        if (!base.Equals((JsonBase<string, ClientJsonAttributes, ClientJsonRelationships>?) other))
            return false;
        return true;
    }

    /// <summary>
    /// This copy constructor backs with expressions. Having no fields of its own, it leaves all
    /// copying to the base.
    /// </summary>
    protected ClientJson(ClientJson original)
    : base((JsonBase<string, ClientJsonAttributes, ClientJsonRelationships>) original)
    {
    }

    public ClientJson()
    : base()
    {
    }
}
