/*
 * Gives the ZolaSuite user and client types their own results record. A conversion constructor
 * copies every collection and default from a base-typed result. Printing, hashing and equality all
 * delegate to the base record, and the ToString override prints this type's name.
 */
using System.Text;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserSummaryJson, ApiClient>
{
    public ApiClientInfoResults() { }
    public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<UserSummaryJson, ApiClient> Results)
    {
        ApiClients = Results.ApiClients;
        ByClient = Results.ByClient;
        ByUser = Results.ByUser;
        ByClients = Results.ByClients;
        ByUsers = Results.ByUsers;
        DefaultClient = Results.DefaultClient;
        DefaultUser = Results.DefaultUser;
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ApiClientInfoResults");
        builder.Append(" { ");
        // The extra space is added only when members were written, which gives
        // "ApiClientInfoResults { ... }" or "ApiClientInfoResults { }".
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
        => base.PrintMembers(builder);

    public override int GetHashCode()
        => base.GetHashCode();
    
    public virtual bool Equals(ApiClientInfoResults? other)
        => ReferenceEquals(this, other) || base.Equals(other);

    protected ApiClientInfoResults(ApiClientInfoResults original) : base(original) { }
}
