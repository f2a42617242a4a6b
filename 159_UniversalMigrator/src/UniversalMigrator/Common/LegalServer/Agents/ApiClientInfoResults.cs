/*
 * LegalServer-typed results record that can be created empty or by copying a generic results
 * instance, with its printing, hashing and equality handed to the generic base.
 */
namespace UniversalMigrator.Common.LegalServer.Agents;
using System;
using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Connectivity.LegalServer;



public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
    public ApiClientInfoResults() : base() { }
    /// <summary>
    /// Copies every property from the generic results, so a base-typed value can be rewrapped as
    /// this type.
    /// </summary>
    public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results) : base() 
    {
        ApiClients = Results.ApiClients;
        ByClient = Results.ByClient;
        ByUser = Results.ByUser;
        ByClients = Results.ByClients;
        ByUsers = Results.ByUsers;
        DefaultClient = Results.DefaultClient;
        DefaultUser = Results.DefaultUser;
    }


    public override string? ToString()
    {
        StringBuilder Builder = new();
        Builder.Append(typeof(ApiClientInfoResults).Name);
        Builder.Append(" { ");
        // PrintMembers returns true only when it wrote at least one member, and only then is a
        // space added before the closing brace.
        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public virtual Boolean Equals(ApiClientInfoResults? other)
    {
        // A reference match returns true at once; otherwise the base record comparison decides.
        return ReferenceEquals(this, other) || base.Equals(other!);
    }
}
