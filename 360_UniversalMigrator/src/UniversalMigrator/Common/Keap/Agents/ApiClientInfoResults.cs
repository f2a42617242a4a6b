/*
 * Record that specialises the generic client and user lookup results for UserJson and ApiClient.
 * Its copy constructor lifts a generic instance into this concrete type by assigning each of the
 * seven lookup members from it.
 */
using App.Resources;
using Framework;
using System.Extensions;
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Keap;

namespace UniversalMigrator.Common.Keap.Agents;

public record ApiClientInfoResults
	: ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults()
		: base()
	{
	}

	public ApiClientInfoResults(ApiClientInfoResults<UserJson, ApiClient> Results)
		: base()
	{
		ApiClients = Results.ApiClients;
		ByClient = Results.ByClient;
		ByUser = Results.ByUser;
		ByClients = Results.ByClients;
		ByUsers = Results.ByUsers;
		DefaultClient = Results.DefaultClient;
		DefaultUser = Results.DefaultUser;
	}

	// Equality

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(StringTable.GetString12());
		builder.Append(StringTable.GetString6());
		// PrintMembers returns true when it wrote at least one member, so the space separates the
		// last member from the closing brace.
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public virtual bool Equals(ApiClientInfoResults? other)
	{
		// A reference match returns true at once; otherwise the base comparison decides.
		return ReferenceEquals(this, other) || base.Equals(other);
	}

	// Clone

	protected ApiClientInfoResults(ApiClientInfoResults original)
		: base(original)
	{
	}
}
