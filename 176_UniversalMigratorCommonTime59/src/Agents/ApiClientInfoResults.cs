/*
 * Time59 record for authentication results, binding the generic results record to Time59's user
 * and client types. The public copy constructor turns a generic results instance into this
 * concrete type. The printing, hashing and equality overrides all defer to the base record.
 */
using System.Text;

namespace UniversalMigrator.Common.Time59.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59;
using UniversalMigrator.Connectivity.Time59.Legacy;

public record ApiClientInfoResults : ApiClientInfoResults<User, ApiClient>
{
    //
    // Summary:
    //     Constructors
    public ApiClientInfoResults()
    {
    }

    //
    // Summary:
    //     Copy constructor
    public ApiClientInfoResults(ApiClientInfoResults<User, ApiClient> Results)
    {
        // Each base property is assigned by hand, so a property missing from this list stays at
        // its default in the converted record.
        ApiClients = Results.ApiClients;
        ByClient = Results.ByClient;
        ByUser = Results.ByUser;
        ByClients = Results.ByClients;
        ByUsers = Results.ByUsers;
        DefaultClient = Results.DefaultClient;
        DefaultUser = Results.DefaultUser;
    }

    //
    // Summary:
    //     Returns a preformatted string
    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("ApiClientInfoResults");
        stringBuilder.Append(" { ");
        // The extra space is added only when PrintMembers reports that it wrote something, so an
        // empty print gives "ApiClientInfoResults { }".
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    //
    // Summary:
    //     Prints the members
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    //
    // Summary:
    //     Gets the hashcode
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    //
    // Summary:
    //     Compares
    public virtual bool Equals(ApiClientInfoResults? other)
    {
        // Returns true at once when both references are the same object.
        if ((object)this == other)
        {
            return true;
        }

        // Otherwise only the base record's equality decides the result.
        return base.Equals((ApiClientInfoResults<User, ApiClient>?)other);
    }

    //
    // Summary:
    //     Copies the record
    protected ApiClientInfoResults(ApiClientInfoResults original)
        : base(original)
    {
    }
}
